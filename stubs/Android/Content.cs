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

        public Intent() { }
        public Intent(Context context, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public Type Component { get; set; }
        public readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { Extras[name] = value; return this; }

        public string GetStringExtra(string name)
        {
            object value;
            return Extras.TryGetValue(name, out value) ? Convert.ToString(value) : null;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add(Action);
            if (Data != null) parts.Add(Data.ToString());
            if (Component != null) parts.Add(Component.Name);
            foreach (var pair in Extras) parts.Add(pair.Key + "=" + pair.Value);
            return string.Join(" ", parts);
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; private set; }
    }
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
