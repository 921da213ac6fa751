using Android.Content;
using Android.Graphics;
using Android.Views;
using Camera = Android.Hardware.Camera;

namespace FenmeVia.UI.Droid.Views.Capture
{
    /// <summary>
    /// Shows the camera's preview once its surface exists.
    /// </summary>
    public class CameraPreview : SurfaceView, ISurfaceHolderCallback
    {
        /// <summary>
        /// The camera's lifetime belongs to whoever passed it in; this view neither stops nor
        /// releases it.
        /// </summary>
        private readonly Camera _camera;

        public CameraPreview(Context context, Camera camera)
            : base(context)
        {
            _camera = camera;
            Holder.AddCallback(this);
        }

        /// <summary>
        /// The preview can start only once a surface exists, so it starts here rather than in the
        /// constructor.
        /// </summary>
        public void SurfaceCreated(ISurfaceHolder holder)
        {
            _camera.SetPreviewDisplay(holder);
            _camera.StartPreview();
        }

        public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
        {
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
        }
    }
}
