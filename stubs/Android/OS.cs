// Stand-in for Android.OS: the phone's storage folders, its model and binders.
using System.IO;

namespace Android.OS
{
    public interface IBinder { }

    public static class Environment
    {
        public static readonly string MediaMounted = "mounted";
        public static readonly string MediaMountedReadOnly = "mounted_ro";
        public static readonly string DirectoryPictures = "Pictures";

        public static string ExternalStorageState { get { return MediaMounted; } }

        /// <summary>The shared storage folder of this type, under the phone's folder.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(Path.Combine(Android.App.Application.DeviceFolder, "sdcard", type));
        }
    }

    public static class Build
    {
        public static readonly string Model = "FenmeVia device stand-in";
    }
}

namespace Android.Runtime
{
    [System.AttributeUsage(System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : System.Attribute { }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;
        private Uri(string text) { _text = text; }

        public static Uri Parse(string text) { return new Uri(text); }
        public static Uri FromFile(Java.IO.File file) { return new Uri("file://" + file.AbsolutePath); }

        public string Scheme { get { var i = _text.IndexOf(':'); return i < 0 ? null : _text.Substring(0, i); } }
        public string Path { get { return _text.StartsWith("file://") ? _text.Substring(7) : _text; } }

        public override string ToString() { return _text; }
    }
}
