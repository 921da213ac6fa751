// Stand-in for Android.OS: the phone's storage folders, its model and binders.
using System.IO;

namespace Android.OS
{
    public interface IBinder { }
    public interface IParcelable { }

    public class Bundle : Java.Lang.Object
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _values = new System.Collections.Generic.Dictionary<string, object>();

        public void Put(string key, object value) { _values[key] = value; }
        public object Get(string key) { object value; return _values.TryGetValue(key, out value) ? value : null; }
        internal System.Collections.Generic.IEnumerable<string> KeySet() { return _values.Keys; }

        public void PutString(string key, string value) { Put(key, value); }
        public void PutBoolean(string key, bool value) { Put(key, value); }
        public string GetString(string key) { var value = Get(key); return value == null ? null : value.ToString(); }
        public bool GetBoolean(string key) { return Get(key) is bool && (bool)Get(key); }
        public bool ContainsKey(string key) { return _values.ContainsKey(key); }
    }

    public static class Environment
    {
        public static readonly string MediaMounted = "mounted";
        public static readonly string MediaMountedReadOnly = "mounted_ro";
        public static readonly string DirectoryPictures = "Pictures";

        /// <summary>
        /// Always reports mounted in this stub; on Android it gives the real state, which can be
        /// removed, unmounted or read-only.
        /// </summary>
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
        public static readonly string Manufacturer = "FenmeVia";

        public static class VERSION
        {
            public static readonly string Release = "4.4";
        }
    }
}

namespace Android.Runtime
{
    [System.AttributeUsage(System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : System.Attribute { }

    /// <summary>The Android build renumbers library resource ids here; the stand-in keeps them as they are.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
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

namespace Android.Net
{
    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type) { Type = type; }
        public ConnectivityType Type { get; private set; }
        /// <summary>
        /// Always true in this stub; on Android it reports whether that network is actually
        /// connected.
        /// </summary>
        public bool IsConnected { get { return true; } }
    }

    /// <summary>The phone's network: wifi, mobile or none, as the device sets it.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        public static NetworkInfo Active = new NetworkInfo(ConnectivityType.Wifi);

        public NetworkInfo ActiveNetworkInfo { get { return Active; } }

        public static void SetNetwork(ConnectivityType? type)
        {
            Active = type.HasValue ? new NetworkInfo(type.Value) : null;
        }
    }
}

namespace Android.Database
{
    public interface ICursor : System.IDisposable
    {
        int GetColumnIndexOrThrow(string columnName);
        bool MoveToFirst();
        string GetString(int columnIndex);
    }

    /// <summary>One row: the file's path under every column asked for.</summary>
    internal class FileCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] _columns;
        private readonly string _path;

        public FileCursor(string[] columns, string path) { _columns = columns ?? new[] { "_data" }; _path = path; }

        public int GetColumnIndexOrThrow(string columnName)
        {
            var index = System.Array.IndexOf(_columns, columnName);
            if (index < 0) throw new System.ArgumentException("No column " + columnName);
            return index;
        }

        /// <summary>
        /// Always true in this stub; on Android it returns false when the cursor has no rows.
        /// </summary>
        public bool MoveToFirst() { return true; }
        public string GetString(int columnIndex) { return _path; }
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/images/media");
                public static class InterfaceConsts { public const string Data = "_data"; }
            }
        }

        public static class Audio
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/audio/media");
                public static class InterfaceConsts { public const string Data = "_data"; }
            }
        }

        public static class Video
        {
            public static class Media
            {
                public static readonly Android.Net.Uri ExternalContentUri = Android.Net.Uri.Parse("content://media/external/video/media");
                public static class InterfaceConsts { public const string Data = "_data"; }
            }

            public static Android.Database.ICursor Query(Android.Content.ContentResolver cr, Android.Net.Uri uri, string[] projection)
            {
                return cr.Query(uri, projection, null, null, null);
            }
        }
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : System.EventArgs { }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Locations
{
    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
    }

    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; private set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>Hands the device's position fixes (the gps command) to the listeners.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string NetworkProvider = "network";
        public const string GpsProvider = "gps";

        private static readonly System.Collections.Generic.List<ILocationListener> Listeners = new System.Collections.Generic.List<ILocationListener>();

        /// <summary>
        /// The provider, minTime and minDistance are ignored here; on Android only fixes from the
        /// named provider arrive, throttled by those two.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (Listeners) if (!Listeners.Contains(listener)) Listeners.Add(listener);
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (Listeners) Listeners.Remove(listener);
        }

        /// <summary>A new fix from the phone's GPS.</summary>
        public static void Fix(double latitude, double longitude)
        {
            ILocationListener[] listeners;
            lock (Listeners) listeners = Listeners.ToArray();
            foreach (var listener in listeners)
                listener.OnLocationChanged(new Location(GpsProvider) { Latitude = latitude, Longitude = longitude });
        }
    }

    public class Address : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>A phone without a geocoding service: no name is ever found.</summary>
    public class Geocoder : Java.Lang.Object
    {
        public Geocoder(Android.Content.Context context) { }

        public System.Collections.Generic.IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            return new System.Collections.Generic.List<Address>();
        }
    }
}
