// Stand-in for Android.Content and Android.Content.Res: contexts, intents and the app's resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";

        private static readonly Dictionary<string, object> SystemServices = new Dictionary<string, object>();

        internal static void ForgetSystemServices()
        {
            lock (SystemServices) SystemServices.Clear();
        }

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
        public PM.PackageManager PackageManager { get { return PM.PackageManager.App; } }

        /// <summary>The phone's preferences file of this name: shared_prefs/&lt;name&gt;.xml in the app's data folder.</summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new SharedPreferences(Path.Combine(Application.DeviceFolder, "shared_prefs", name + ".xml"));
        }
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

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    public interface ISharedPreferences
    {
        IDictionary<string, object> All { get; }
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    /// <summary>String preferences kept in an XML file, as Android keeps them.</summary>
    internal class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        private static readonly object FileLock = new object();
        private readonly string _path;
        private readonly Dictionary<string, string> _edits = new Dictionary<string, string>();

        public SharedPreferences(string path) { _path = path; }

        private Dictionary<string, string> Read()
        {
            if (!File.Exists(_path)) return new Dictionary<string, string>();
            return System.Xml.Linq.XDocument.Load(_path).Root.Elements("string")
                .ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
        }

        public IDictionary<string, object> All
        {
            get { lock (FileLock) return Read().ToDictionary(p => p.Key, p => (object)p.Value); }
        }

        public string GetString(string key, string defValue)
        {
            string value;
            lock (FileLock) return Read().TryGetValue(key, out value) ? value : defValue;
        }

        /// <summary>
        /// Edit returns this same object in this stub, so puts not yet committed carry over into
        /// the next Edit; Android hands out a fresh editor each time.
        /// </summary>
        public ISharedPreferencesEditor Edit() { return this; }

        public ISharedPreferencesEditor PutString(string key, string value) { _edits[key] = value; return this; }

        public bool Commit()
        {
            lock (FileLock)
            {
                var values = Read();
                foreach (var edit in _edits) values[edit.Key] = edit.Value;
                _edits.Clear();
                Directory.CreateDirectory(Path.GetDirectoryName(_path));
                new System.Xml.Linq.XDocument(new System.Xml.Linq.XElement("map",
                    values.Select(p => new System.Xml.Linq.XElement("string", new System.Xml.Linq.XAttribute("name", p.Key), p.Value ?? ""))))
                    .Save(_path);
            }
            // Always true in this stub: a failed write throws instead, where Android returns
            // false.
            return true;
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
        /// <summary>
        /// Never null in this stub; Android gives null for an intent with no extras.
        /// </summary>
        public Android.OS.Bundle Extras { get; } = new Android.OS.Bundle();

        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable value) { Extras.Put(name, value); return this; }
        public Intent SetType(string type) { Type = type; return this; }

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
            // Only file uris are answered in this stub. Content uris, which Android resolves
            // through providers, give null.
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

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
        public int VersionCode { get; internal set; }
    }

    /// <summary>What the app's manifest (Properties/AndroidManifest.xml beside the app) declares.</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager App = new PackageManager();
        private static readonly System.Xml.Linq.XNamespace Android = "http://schemas.android.com/apk/res/android";

        private static System.Xml.Linq.XElement Manifest
        {
            get { return System.Xml.Linq.XDocument.Load(Application.ManifestPath).Root; }
        }

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var manifest = Manifest;
            return new PackageInfo
            {
                PackageName = (string)manifest.Attribute("package"),
                VersionName = (string)manifest.Attribute(Android + "versionName"),
                VersionCode = (int?)manifest.Attribute(Android + "versionCode") ?? 0
            };
        }

        /// <summary>The application's label, with @string/ names looked up.</summary>
        public string ApplicationLabel
        {
            get
            {
                var application = Manifest.Element("application");
                return Res.Resources.System.ResolveString(application == null ? null : (string)application.Attribute(Android + "label"));
            }
        }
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

        /// <summary>A "@string/name" text from Resources/values/strings.xml; other text as it is.</summary>
        public string ResolveString(string text)
        {
            if (text == null || !text.StartsWith("@string/")) return text;
            var path = global::System.IO.Path.Combine(Application.ResourcesFolder, "values", "strings.xml");
            var name = text.Substring(8);
            var element = global::System.Xml.Linq.XDocument.Load(path).Root.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == name);
            return element == null ? text : element.Value;
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            return new Android.Graphics.Drawables.Drawable(id);
        }

        /// <summary>Looks the name up in the app's generated Resource class (Resource.Drawable, Resource.Id, ...).</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // In this stub defPackage is ignored and name must be a bare field name; Android also
            // takes "type/name" and "package:type/name" forms.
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
