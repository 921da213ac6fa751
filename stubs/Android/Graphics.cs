// Stand-in for Android.Graphics and Android.Media's frame retriever: image work is handed on to
// SixLabors.ImageSharp.
using System.IO;
using SixLabors.ImageSharp;
using Rectangle = SixLabors.ImageSharp.Rectangle;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        public enum CompressFormat { Jpeg, Png }

        internal Bitmap(Image<Rgba32> image) { Image = image; }

        internal Image<Rgba32> Image { get; private set; }
        public int Width { get { return Image.Width; } }
        public int Height { get { return Image.Height; } }

        /// <summary>The part of the source, turned by the matrix.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            return new Bitmap(source.Image.Clone(c =>
            {
                c.Crop(new Rectangle(x, y, width, height));
                if (m != null && m.Degrees % 360 != 0) c.Rotate(m.Degrees);
            }));
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var sampler = filter ? KnownResamplers.Bicubic : KnownResamplers.NearestNeighbor;
            return new Bitmap(src.Image.Clone(x => x.Resize(dstWidth, dstHeight, sampler)));
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Jpeg)
                Image.SaveAsJpeg(stream, new JpegEncoder { Quality = quality });
            else
                Image.SaveAsPng(stream);
            return true;
        }

        public override void Dispose() { Image.Dispose(); }
    }

    public class Matrix : Java.Lang.Object
    {
        internal float Degrees;
        /// <summary>
        /// Only the angle is kept, added up. Android's Matrix holds a full transform.
        /// </summary>
        public bool PostRotate(float degrees) { Degrees += degrees; return true; }
    }

    [System.Flags]
    public enum PaintFlags { UnderlineText = 8 }

    public enum Format { Opaque = -1, Rgb565 = 4 }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public int InSampleSize { get; set; }
        }

        /// <summary>Decodes the image at 1/InSampleSize of its size.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            var bitmap = DecodeFile(pathName);
            // This divides by the exact sample size, so 3 gives a third. Android rounds
            // InSampleSize down to a power of two, so 3 decodes at half size there.
            if (bitmap == null || opts == null || opts.InSampleSize <= 1) return bitmap;
            var sample = opts.InSampleSize;
            bitmap.Image.Mutate(c => c.Resize(System.Math.Max(1, bitmap.Width / sample), System.Math.Max(1, bitmap.Height / sample)));
            return bitmap;
        }

        /// <summary>Decodes the image file; null when it is missing or not an image.</summary>
        public static Bitmap DecodeFile(string pathName)
        {
            try
            {
                return new Bitmap(SixLabors.ImageSharp.Image.Load<Rgba32>(pathName));
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable(int resourceId) { ResourceId = resourceId; }
        public int ResourceId { get; private set; }
    }
}

namespace Android.Media
{
    public class MediaMetadataRetriever : Java.Lang.Object
    {
        private string _path;

        public void SetDataSource(Java.IO.FileDescriptor fd) { _path = fd.Path; }
        public void SetDataSource(string path) { _path = path; }

        /// <summary>The phone decodes no video here: a frame is a blank picture of the camera's size.</summary>
        public Android.Graphics.Bitmap GetFrameAtTime(long timeUs)
        {
            if (_path == null || !File.Exists(_path)) return null;
            return new Android.Graphics.Bitmap(new Image<Rgba32>(320, 240, new Rgba32(0, 0, 0)));
        }

        /// <summary>The duration in milliseconds, as text, from the MP4 header; the date from the file.</summary>
        public string ExtractMetadata(MetadataKey keyCode)
        {
            if (_path == null || !File.Exists(_path)) throw new Java.Lang.RuntimeException("setDataSource failed");
            switch (keyCode)
            {
                case MetadataKey.Duration:
                    var duration = Mp4.ReadDurationMs(_path);
                    return duration.HasValue ? duration.Value.ToString() : null;
                case MetadataKey.Date:
                    return File.GetLastWriteTimeUtc(_path).ToString("yyyyMMdd'T'HHmmss.fff'Z'");
                default:
                    return null;
            }
        }

        public void Release() { }
    }

    public enum MetadataKey { Date = 5, Duration = 9 }
}
