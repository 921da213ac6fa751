// Stand-in for Android.Media: a recorder that writes an MP4 file as long as the recording, a player
// that plays a file for its duration, and EXIF tags on real JPEG files (through ImageSharp).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.Metadata.Profiles.Exif;

namespace Android.Media
{
    /// <summary>The duration of an MP4 file: the movie header box (moov/mvhd).</summary>
    internal static class Mp4
    {
        /// <summary>An MP4 file with nothing in it but its length: ftyp, then moov/mvhd (version 0, time scale 1000).</summary>
        public static void Write(string path, long durationMs)
        {
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                WriteBox(writer, "ftyp", new byte[] { (byte)'i', (byte)'s', (byte)'o', (byte)'m', 0, 0, 2, 0, (byte)'i', (byte)'s', (byte)'o', (byte)'m', (byte)'m', (byte)'p', (byte)'4', (byte)'1' });
                var mvhd = new byte[100];
                WriteInt(mvhd, 12, 1000);
                WriteInt(mvhd, 16, (uint)durationMs);
                WriteInt(mvhd, 20, 0x00010000);
                mvhd[24] = 1;
                var moov = new MemoryStream();
                using (var inner = new BinaryWriter(moov)) WriteBox(inner, "mvhd", mvhd);
                WriteBox(writer, "moov", moov.ToArray());
            }
        }

        public static long? ReadDurationMs(string path)
        {
            var data = File.ReadAllBytes(path);
            var moov = FindBox(data, 0, data.Length, "moov");
            if (moov == null) return null;
            var mvhd = FindBox(data, moov.Item1, moov.Item2, "mvhd");
            if (mvhd == null) return null;
            var at = mvhd.Item1;
            var version = data[at];
            long timeScale, duration;
            if (version == 1)
            {
                timeScale = ReadInt(data, at + 20);
                duration = (ReadInt(data, at + 24) << 32) | ReadInt(data, at + 28);
            }
            else
            {
                timeScale = ReadInt(data, at + 12);
                duration = ReadInt(data, at + 16);
            }
            return timeScale == 0 ? (long?)null : duration * 1000 / timeScale;
        }

        private static Tuple<int, int> FindBox(byte[] data, int from, int to, string type)
        {
            var at = from;
            while (at + 8 <= to)
            {
                long size = ReadInt(data, at);
                var header = 8;
                if (size == 1 && at + 16 <= to) { size = (ReadInt(data, at + 8) << 32) | ReadInt(data, at + 12); header = 16; }
                if (size == 0) size = to - at;
                if (size < header || at + size > to) return null;
                if (System.Text.Encoding.ASCII.GetString(data, at + 4, 4) == type) return Tuple.Create(at + header, (int)(at + size));
                at += (int)size;
            }
            return null;
        }

        private static long ReadInt(byte[] data, int at)
        {
            return ((long)data[at] << 24) | ((long)data[at + 1] << 16) | ((long)data[at + 2] << 8) | data[at + 3];
        }

        private static void WriteInt(byte[] data, int at, uint value)
        {
            data[at] = (byte)(value >> 24); data[at + 1] = (byte)(value >> 16); data[at + 2] = (byte)(value >> 8); data[at + 3] = (byte)value;
        }

        private static void WriteBox(BinaryWriter writer, string type, byte[] body)
        {
            var size = new byte[4];
            WriteInt(size, 0, (uint)(body.Length + 8));
            writer.Write(size);
            writer.Write(System.Text.Encoding.ASCII.GetBytes(type));
            writer.Write(body);
        }
    }

    public enum AudioSource { Default = 0, Mic = 1, Camcorder = 5 }
    public enum VideoSource { Default = 0, Camera = 1 }
    public enum OutputFormat { Default = 0, ThreeGpp = 1, Mpeg4 = 2 }
    public enum AudioEncoder { Default = 0, Aac = 3 }
    public enum MediaError { Unknown = 1, ServerDied = 100 }

    /// <summary>Records from the phone's microphone: silence, written as an MP4 file as long as the recording.</summary>
    public class MediaRecorder : Java.Lang.Object
    {
        private string _outputFile;
        private readonly Stopwatch _clock = new Stopwatch();

        public void SetAudioSource(AudioSource audioSource) { }
        public void SetVideoSource(VideoSource videoSource) { }
        public void SetOutputFormat(OutputFormat outputFormat) { }
        public void SetAudioEncoder(AudioEncoder audioEncoder) { }
        public void SetOutputFile(string path) { _outputFile = path; }

        public void Prepare()
        {
            if (_outputFile == null) throw new Java.Lang.RuntimeException("No output file set");
        }

        public void Start() { _clock.Restart(); }

        public void Stop()
        {
            if (!_clock.IsRunning) throw new Java.Lang.RuntimeException("stop called in an invalid state");
            _clock.Stop();
            Mp4.Write(_outputFile, _clock.ElapsedMilliseconds);
        }

        /// <summary>The loudest sample since the last call: the phone hears silence.</summary>
        public int MaxAmplitude { get { return 0; } }

        public void Reset() { _clock.Reset(); _outputFile = null; }
        public void Release() { Reset(); }
    }

    /// <summary>Plays a file for its duration (from its MP4 header); nothing is heard or seen.</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnPreparedListener { void OnPrepared(MediaPlayer mp); }
        public interface IOnCompletionListener { void OnCompletion(MediaPlayer mp); }
        public interface IOnErrorListener { bool OnError(MediaPlayer mp, MediaError what, int extra); }
        public interface IOnBufferingUpdateListener { void OnBufferingUpdate(MediaPlayer mp, int percent); }

        private string _path;
        private int _duration;
        private int _startPosition;
        private readonly Stopwatch _clock = new Stopwatch();
        private Timer _completion;
        private IOnPreparedListener _prepared;
        private IOnCompletionListener _completed;

        public event EventHandler Prepared;
        public event EventHandler Completion;

        public void SetOnPreparedListener(IOnPreparedListener listener) { _prepared = listener; }
        public void SetOnCompletionListener(IOnCompletionListener listener) { _completed = listener; }
        /// <summary>
        /// The listener is dropped, so OnError is never called. Android calls it when playback
        /// fails.
        /// </summary>
        public void SetOnErrorListener(IOnErrorListener listener) { }
        public void SetOnBufferingUpdateListener(IOnBufferingUpdateListener listener) { }
        public void SetDataSource(Java.IO.FileDescriptor fd) { _path = fd.Path; }
        public void SetDataSource(string path) { _path = path; }
        public void SetDisplay(Android.Views.ISurfaceHolder sh) { }

        public void Prepare()
        {
            if (_path == null || !File.Exists(_path)) throw new Java.IO.IOException("Prepare failed: no such file " + _path);
            var duration = Mp4.ReadDurationMs(_path);
            if (!duration.HasValue) throw new Java.IO.IOException("Prepare failed: not a media file " + _path);
            _duration = (int)duration.Value;
            _startPosition = 0;
            Android.App.Application.Host.RunOnUiThread(() =>
            {
                if (_prepared != null) _prepared.OnPrepared(this);
                if (Prepared != null) Prepared(this, EventArgs.Empty);
            });
        }

        public bool IsPlaying { get { return _clock.IsRunning; } }
        public int Duration { get { return _duration; } }
        public int CurrentPosition { get { return Math.Min(_duration, _startPosition + (int)_clock.ElapsedMilliseconds); } }
        public int AudioSessionId { get { return 1; } }
        /// <summary>
        /// The size is fixed for every file. Android gives the video's own size, and 0 when the
        /// file has no video.
        /// </summary>
        public int VideoWidth { get { return 320; } }
        public int VideoHeight { get { return 240; } }

        public void Start()
        {
            if (CurrentPosition >= _duration) { _startPosition = 0; _clock.Reset(); }
            _clock.Start();
            ScheduleCompletion();
        }

        public void Pause()
        {
            _startPosition = CurrentPosition;
            _clock.Reset();
            CancelCompletion();
        }

        public void SeekTo(int msec)
        {
            var playing = IsPlaying;
            _startPosition = Math.Max(0, Math.Min(_duration, msec));
            _clock.Reset();
            if (playing) Start();
        }

        /// <summary>
        /// Start works straight after this. Android needs Prepare again after Stop before Start.
        /// </summary>
        public void Stop() { Pause(); _startPosition = 0; }
        public void Reset() { Stop(); _path = null; _duration = 0; }
        public void Release() { Reset(); }

        private void ScheduleCompletion()
        {
            CancelCompletion();
            _completion = new Timer(_ => Android.App.Application.Host.RunOnUiThread(() =>
            {
                if (!IsPlaying) return;
                _clock.Reset();
                _startPosition = _duration;
                if (_completed != null) _completed.OnCompletion(this);
                if (Completion != null) Completion(this, EventArgs.Empty);
            }), null, Math.Max(0, _duration - CurrentPosition), Timeout.Infinite);
        }

        private void CancelCompletion()
        {
            if (_completion != null) _completion.Dispose();
            _completion = null;
        }
    }

    public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

    /// <summary>The EXIF tags of a JPEG file, read and written as text (ImageSharp does the EXIF work).</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagDatetime = "DateTime";
        public const string TagFlash = "Flash";
        public const string TagFocalLength = "FocalLength";
        public const string TagGpsAltitude = "GPSAltitude";
        public const string TagGpsAltitudeRef = "GPSAltitudeRef";
        public const string TagGpsDatestamp = "GPSDateStamp";
        public const string TagGpsLatitude = "GPSLatitude";
        public const string TagGpsLatitudeRef = "GPSLatitudeRef";
        public const string TagGpsLongitude = "GPSLongitude";
        public const string TagGpsLongitudeRef = "GPSLongitudeRef";
        public const string TagGpsProcessingMethod = "GPSProcessingMethod";
        public const string TagGpsTimestamp = "GPSTimeStamp";
        public const string TagImageLength = "ImageLength";
        public const string TagImageWidth = "ImageWidth";
        public const string TagMake = "Make";
        public const string TagModel = "Model";
        public const string TagOrientation = "Orientation";
        public const string TagWhiteBalance = "WhiteBalance";

        private readonly string _filename;
        private readonly ExifProfile _profile;
        private readonly Size _size;

        public ExifInterface(string filename)
        {
            _filename = filename;
            try
            {
                var info = Image.Identify(filename);
                _size = info.Size();
                _profile = info.Metadata.ExifProfile ?? new ExifProfile();
            }
            catch (Exception e)
            {
                throw new Java.IO.IOException(e.Message);
            }
        }

        private ExifTag Tag(string name)
        {
            if (name == TagGpsTimestamp) name = "GPSTimestamp";
            var property = typeof(ExifTag).GetProperties().FirstOrDefault(p => p.Name == name);
            return property == null ? null : (ExifTag)property.GetValue(null);
        }

        private IExifValue Value(string name)
        {
            var tag = Tag(name);
            return tag == null ? null : _profile.Values.FirstOrDefault(v => v.Tag == tag);
        }

        public string GetAttribute(string tag)
        {
            var value = Value(tag);
            if (value == null || value.GetValue() == null)
            {
                if (tag == TagImageWidth) return _size.Width.ToString();
                if (tag == TagImageLength) return _size.Height.ToString();
                return null;
            }
            var raw = value.GetValue();
            if (raw is Array) return string.Join(",", ((Array)raw).Cast<object>());
            if (raw is EncodedString) return ((EncodedString)raw).Text;
            return raw.ToString();
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            int result;
            return int.TryParse(GetAttribute(tag), out result) ? result : defaultValue;
        }

        /// <summary>An empty value removes the tag.</summary>
        public void SetAttribute(string tag, string value)
        {
            var exifTag = Tag(tag);
            if (exifTag == null) return;
            _profile.RemoveValue(exifTag);
            if (string.IsNullOrEmpty(value)) return;
            // Tags of other types are removed above and never written back. These include
            // rationals such as GPSLatitude or FocalLength and numbers such as Flash. Android
            // parses and stores them.
            if (exifTag == ExifTag.UserComment) _profile.SetValue(ExifTag.UserComment, new EncodedString(value));
            else if (exifTag == ExifTag.Orientation) _profile.SetValue(ExifTag.Orientation, ushort.Parse(value));
            else if (exifTag is ExifTag<string>) _profile.SetValue((ExifTag<string>)exifTag, value);
        }

        public void SaveAttributes()
        {
            using (var image = Image.Load(_filename))
            {
                image.Metadata.ExifProfile = _profile;
                // The picture is decoded and encoded again at quality 90, so each save can lose
                // detail. Android rewrites only the EXIF block and keeps the image data as it was.
                image.SaveAsJpeg(_filename, new JpegEncoder { Quality = 90 });
            }
        }
    }
}
