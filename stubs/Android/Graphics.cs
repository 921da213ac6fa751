// Stand-in for Android.Graphics and Android.Media's frame retriever: image work is handed on to
// SixLabors.ImageSharp.
using System.IO;
using SixLabors.ImageSharp;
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

        public void Recycle() { Image.Dispose(); }
        public override void Dispose() { Image.Dispose(); }
    }

    public static class BitmapFactory
    {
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

        public void Release() { }
    }
}
