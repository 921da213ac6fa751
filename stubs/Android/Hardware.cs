// Stand-in for the phone's camera (Android.Hardware) and Google Play services maps (Android.Gms.*):
// the camera delivers a blank frame; the map is tapped by the device at a latitude and longitude.
using System;
using System.Collections.Generic;
using System.IO;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace Android.Hardware
{
    public enum CameraFacing { Back = 0, Front = 1 }

    public class Camera : Java.Lang.Object
    {
        public const int FrameWidth = 640;
        public const int FrameHeight = 480;

        public interface IPreviewCallback { void OnPreviewFrame(byte[] data, Camera camera); }
        public interface IShutterCallback { void OnShutter(); }
        public interface IPictureCallback { void OnPictureTaken(byte[] data, Camera camera); }

        public class Parameters : Java.Lang.Object
        {
            public const string FocusModeAuto = "auto";
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
            public void Set(string key, int value) { _values[key] = value; }
            public string FocusMode { get; set; }
        }

        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; internal set; }
            public int Orientation { get; internal set; }
        }

        private Parameters _parameters = new Parameters();
        private bool _released;

        public static Camera Open() { return new Camera(); }

        /// <summary>One camera, facing back, mounted upright.</summary>
        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            cameraInfo.Facing = CameraFacing.Back;
            cameraInfo.Orientation = 0;
        }

        public Parameters GetParameters() { return _parameters; }
        public void SetParameters(Parameters parameters) { _parameters = parameters; }
        /// <summary>
        /// The callback is dropped, so no preview frames ever arrive. Android calls it with each
        /// frame while the preview runs.
        /// </summary>
        public void SetPreviewCallback(IPreviewCallback cb) { }
        public void SetPreviewDisplay(Android.Views.ISurfaceHolder holder) { }
        public void SetDisplayOrientation(int degrees) { }
        public void StartPreview() { CheckOpen(); }
        public void StopPreview() { }
        public void Release() { _released = true; }

        /// <summary>Takes a blank frame: the shutter, then the JPEG bytes, on the main thread.</summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            CheckOpen();
            byte[] bytes;
            using (var image = new Image<Rgba32>(FrameWidth, FrameHeight, new Rgba32(0, 0, 0)))
            using (var stream = new MemoryStream())
            {
                image.SaveAsJpeg(stream);
                bytes = stream.ToArray();
            }
            Android.App.Application.Host.RunOnUiThread(() =>
            {
                if (shutter != null) shutter.OnShutter();
                if (raw != null) raw.OnPictureTaken(null, this);
                if (jpeg != null) jpeg.OnPictureTaken(bytes, this);
            });
        }

        private void CheckOpen()
        {
            if (_released) throw new Java.Lang.RuntimeException("Camera is being used after Camera.release() was called");
        }
    }
}

namespace Android.Gms.Common
{
    // The app imports this namespace and uses nothing from it.
    internal static class NamespaceMarker { }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Values are kept as given. Google Maps clamps latitude to -90..90 and wraps longitude
        /// into -180..180, so a latitude of 100 stays 100 here.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######},{1:0.######}", Latitude, Longitude); }
    }

    public class BitmapDescriptor : Java.Lang.Object { }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) { return new BitmapDescriptor(); }
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position; internal string Title; internal string Snippet;
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions Draggable(bool draggable) { return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { return this; }
    }

    public class Marker : Java.Lang.Object
    {
        internal Marker(MarkerOptions options, Maps.GoogleMap map) { Position = options.Position; Title = options.Title; Map = map; }
        internal Maps.GoogleMap Map;
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public void Remove() { Map.Markers.Remove(this); }
        public bool Equals(Java.Lang.Object other) { return ReferenceEquals(this, other); }
    }
}

namespace Android.Gms.Maps
{
    using Android.Gms.Maps.Model;

    public interface IOnMapReadyCallback { void OnMapReady(GoogleMap googleMap); }

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        internal LatLng Target; internal float Zoom;
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) { return new CameraUpdate(latLng, zoom); }
    }

    /// <summary>The map on screen: where the camera looks, the markers, and taps the device makes.</summary>
    public class GoogleMap : Java.Lang.Object
    {
        /// <summary>The map shown now, for the device's map command.</summary>
        public static GoogleMap Shown { get; private set; }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point) { Point = point; }
            public LatLng Point { get; private set; }
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; private set; }
            public bool Handled { get; set; }
        }

        internal readonly List<Marker> Markers = new List<Marker>();
        internal GoogleMap() { Shown = this; }

        public LatLng CameraTarget { get; private set; }
        public IReadOnlyList<Marker> MarkersShown { get { return Markers; } }

        public event EventHandler<MapClickEventArgs> MapClick;
        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        /// <summary>
        /// The zoom is dropped. Google Maps applies both the target and the zoom.
        /// </summary>
        public void MoveCamera(CameraUpdate update) { CameraTarget = update.Target; }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options, this);
            Markers.Add(marker);
            return marker;
        }

        /// <summary>A tap on the map at this point: on a marker there, else on the map.</summary>
        public void Tap(double latitude, double longitude)
        {
            var point = new LatLng(latitude, longitude);
            foreach (var marker in Markers)
            {
                if (Math.Abs(marker.Position.Latitude - latitude) < 1e-6 && Math.Abs(marker.Position.Longitude - longitude) < 1e-6)
                {
                    var markerClick = MarkerClick;
                    if (markerClick != null) markerClick(this, new MarkerClickEventArgs(marker));
                    return;
                }
            }
            var mapClick = MapClick;
            if (mapClick != null) mapClick(this, new MapClickEventArgs(point));
        }

        public override void Dispose() { if (Shown == this) Shown = null; }
    }

    public class MapFragment : Android.App.Fragment
    {
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            // Each call makes a new map. The fragment in Google Maps hands back the same one.
            var map = new GoogleMap();
            Android.App.Application.Host.RunOnUiThread(() => callback.OnMapReady(map));
        }
    }
}
