// Stand-in for Android.Content and Android.Content.Res: contexts, intents and the app's resources.
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";
        public const string InputMethodService = "input_method";

        private static readonly Dictionary<string, object> SystemServices = new Dictionary<string, object>();

        /// <summary>The app's private files folder on the phone.</summary>
        public virtual Java.IO.File FilesDir
        {
            get
            {
                var dir = new Java.IO.File(Path.Combine(Application.DeviceFolder, "files"));
                dir.Mkdirs();
                return dir;
            }
        }

        public virtual object GetSystemService(string name)
        {
            lock (SystemServices)
            {
                object service;
                if (!SystemServices.TryGetValue(name, out service))
                {
                    service = Application.CreateSystemService(name);
                    SystemServices[name] = service;
                }
                return service;
            }
        }

        public Res.Resources Resources { get { return Res.Resources.System; } }
        public Res.AssetManager Assets { get { return Res.AssetManager.App; } }
        public Context ApplicationContext { get { return Application.Context; } }
        public string PackageName { get { return Application.PackageName; } }

        public virtual void StartActivity(Intent intent)
        {
            Application.Host.StartActivity(this, intent);
        }

        public virtual ComponentName StartService(Intent intent)
        {
            Application.Host.StartService(this, intent);
            return new ComponentName(intent.Component);
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Type type) { ClassName = type == null ? null : type.FullName; }
        public string ClassName { get; private set; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionChooser = "android.intent.action.CHOOSER";

        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public Type Component { get; set; }
        public Android.OS.Bundle Extras { get; } = new Android.OS.Bundle();

        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable value) { Extras.Put(name, value); return this; }
        public Intent SetType(string type) { Type = type; return this; }

        public string GetStringExtra(string name) { return Extras.GetString(name); }

        /// <summary>The phone's app chooser over the target intent: the target itself is what is answered.</summary>
        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extras.Put("android.intent.extra.INTENT", target);
            chooser.Extras.Put("android.intent.extra.TITLE", title);
            return chooser;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add(Action);
            if (Data != null) parts.Add(Data.ToString());
            if (Type != null) parts.Add(Type);
            if (Component != null) parts.Add(Component.Name);
            foreach (var key in Extras.KeySet()) parts.Add(key + "=" + Extras.Get(key));
            return string.Join(" ", parts);
        }
    }

    /// <summary>The phone's media store: a media uri is a file, and its _data column is the file's path.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Default = new ContentResolver();

        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            if (uri == null || uri.Scheme != "file") return null;
            return new Android.Database.FileCursor(projection, uri.Path);
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; private set; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, KeyboardHidden = 32, ScreenSize = 1024 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, SensorPortrait = 7 }
}

namespace Android.Content.Res
{
    /// <summary>The app's Assets folder, copied beside the app's assembly.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager App = new AssetManager();

        private static string FullPath(string path)
        {
            return System.IO.Path.Combine(Application.AssetsFolder, path);
        }

        public bool Exists(string path) { return System.IO.File.Exists(FullPath(path)); }
        public System.IO.Stream Open(string path) { return System.IO.File.OpenRead(FullPath(path)); }
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return new Android.Graphics.Drawables.Drawable(id);
        }

        /// <summary>Looks the name up in the app's generated Resource class (Resource.Drawable, Resource.Id, ...).</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            var resourceType = Application.ResourceClass;
            if (resourceType == null) return 0;
            foreach (var nested in resourceType.GetNestedTypes())
            {
                if (!string.Equals(nested.Name, defType, StringComparison.OrdinalIgnoreCase)) continue;
                var field = nested.GetField(name);
                if (field != null) return (int)field.GetValue(null);
            }
            return 0;
        }
    }
}
