/*
 * Takes a still photo with the device camera, saves it upright and queues it for upload and
 * review. OnStart opens and configures the camera, sets its display orientation and adds a preview
 * view; OnStop releases the camera and removes the preview, so the camera is held only while the
 * activity is visible. The capture button calls TakePicture with this activity as the shutter and
 * JPEG callback. OnPictureTaken writes the JPEG bytes to a new media file, rewrites the image
 * rotated with its EXIF orientation set to normal and a location added when available, records
 * start and stop on the view model, starts a background thumbnail and queues a full upload. The
 * _canTakePicture flag blocks another capture until OnStart or re-record sets it again.
 */
using System;
using System.IO;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Hardware;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;
using FenmeVia.Core;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Services;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.ViewModels.Capture;
using Camera = Android.Hardware.Camera;
using Orientation = Android.Media.Orientation;
using Trace = FenmeVia.Core.Trace;

namespace FenmeVia.UI.Droid.Views.Capture
{
    [Activity(
        Label = "Capture Photo",
        Theme = "@android:style/Theme.NoTitleBar",
        NoHistory = false)]
    public class CapturePhotoView : BaseCaptureView<CapturePhotoViewModel>,
        Camera.IPreviewCallback,
        Camera.IShutterCallback,
        Camera.IPictureCallback
    {
        #region Data members

        /// <summary>
        /// Null while the activity is stopped or when opening the camera failed; the capture button
        /// checks it.
        /// </summary>
        private Camera _camera;
        private CameraPreview _cameraPreview;
        private Button _capturePhotoButton;
        /// <summary>
        /// Cleared as soon as TakePicture is called and set again only by OnStart and OnReRecord,
        /// so one capture is in flight at a time.
        /// </summary>
        private bool _canTakePicture = true;

        #endregion

        #region Properties

        protected override string ReRecordString
        {
            get
            {
                return "New Photo";
            }
        }

        #endregion

        #region Protected functions

        /// <summary>
        /// Only the layout and button are set up here; the camera is opened in OnStart so it can be
        /// reacquired after every stop.
        /// </summary>
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            SetContentView(Resource.Layout.CapturePhoto);
            _capturePhotoButton = FindViewById<Button>(Resource.Id.button_take_photo);
            _capturePhotoButton.Click += OnTakePictureButtonClick;
        }

        /// <summary>
        /// If the camera cannot be opened an error is reported and no preview is added, so the
        /// capture button stays inactive because _camera is null.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _camera = GetCameraInstance();
            if (_camera == null)
            {
                Mvx.Resolve<IErrorReporter>().ReportError("Failed to initialise camera.");
                return;
            }

            _camera.SetPreviewCallback(this);
            // Camera id 0 is the one whose info is read to compute the display rotation.
            SetCameraDisplayOrientation(0, _camera);
            _cameraPreview = new CameraPreview(this, _camera);
            FrameLayout preview = FindViewById<FrameLayout>(Resource.Id.camera_preview);
            preview.AddView(_cameraPreview);
            // Re-enables capture each time the activity becomes visible again.
            _canTakePicture = true;
        }

        /// <summary>
        /// The camera is released before its preview view is removed and disposed.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            StopRecording();
            FrameLayout preview = FindViewById<FrameLayout>(Resource.Id.camera_preview);
            preview.RemoveView(_cameraPreview);

            if (_cameraPreview != null)
            {
                _cameraPreview.Dispose();
                _cameraPreview = null;
            }
        }

        /// <summary>
        /// Each base timer tick is passed to the view model.
        /// </summary>
        protected override void TimerCallback(object state)
        {
            ViewModel.OnTimerTick();
        }

        /// <summary>
        /// After the base use handling, the review screen is opened.
        /// </summary>
        protected override void OnMediaUse(object sender, EventArgs ignoredEventArgs)
        {
            base.OnMediaUse(sender, ignoredEventArgs);
            base.ViewModel.ReviewCommand.Execute();
        }

        /// <summary>
        /// Allows another capture after the base re-record handling.
        /// </summary>
        protected override void OnReRecord(object sender, EventArgs ignoredEventArgs)
        {
            base.OnReRecord(sender, ignoredEventArgs);
            _canTakePicture = true;
        }

        #endregion;

        #region Private/Public functions

        /// <summary>
        /// The preview callback is cleared before stopping so no frames reach a released camera.
        /// Any exception is swallowed so OnStop can continue, and in that case _camera keeps its
        /// reference.
        /// </summary>
        private void StopRecording()
        {
            Trace.Info("Stopping");

            if (_camera != null)
            {
                try
                {
                    _camera.SetPreviewCallback(null);
                    _camera.StopPreview();
                    _camera.Release();
                    _camera = null;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns null if Open fails. If Open succeeds but setting parameters throws, the already
        /// opened camera is still returned with its default settings.
        /// </summary>
        public static Camera GetCameraInstance()
        {
            Camera c = null;
            try
            {
                c = Camera.Open();

                var parameters = c.GetParameters();
                // The vendor parameter name and value are passed to the camera as they stand.
                parameters.Set("cam_mode", 1);
                parameters.FocusMode = Camera.Parameters.FocusModeAuto;
                c.SetParameters(parameters);
                Trace.Info("GetCameraInstance {0}");
            }
            catch (Exception exception)
            {
                Trace.Error("GetCameraInstance - Error:{0}", exception.Message);
            }
            return c;
        }

        #region Callbacks

        /// <summary>
        /// Frames are delivered here because the activity is registered as the preview callback,
        /// and they are ignored.
        /// </summary>
        public void OnPreviewFrame(byte[] data, Camera camera)
        {
        }

        /// <summary>
        /// Registered as the shutter callback and does nothing.
        /// </summary>
        public void OnShutter()
        {
        }

        /// <summary>
        /// Receives the JPEG from TakePicture. Order matters: the file is written, then rotated,
        /// then the thumbnail is queued, so the thumbnail comes from the upright image.
        /// </summary>
        public void OnPictureTaken(byte[] data, Camera camera)
        {
            string mediaFile = FileUtils.GetOutputMediaFile(FileUtils.MEDIA_TYPE_IMAGE, 0).ToString();
            ViewModel.MediaFileName = mediaFile;

            var fileStore = Mvx.Resolve<IMvxFileStore>();
            fileStore.WriteFile(mediaFile, (stream) =>
            {
                stream.Write(data, 0, data.Length);
            });

            // Only Java IOExceptions from EXIF handling are caught and logged; any other exception
            // from rotation propagates out of the callback.
            try
            {
                RotateImage(mediaFile);
            }
            catch (Java.IO.IOException e)
            {
                Trace.Error("Java exception caught writing to EXIF! {0}", e.ToString());
            }

            // StartRecording and StopRecording are called back to back, because a photo has no
            // span between start and stop.
            ViewModel.StartRecording();
            ViewModel.StopRecording();

            CreateThumbNail(mediaFile);

            // RecordOnly only queues the upload; ReviewAndUse also opens review, and any other
            // mode does neither. The capture button always sets ReviewAndUse before taking the
            // picture.
            if (mediaMode == MediaMode.RecordOnly)
            {
                ViewModel.AddToServerUploadQueue(UploadJobType.Full);
            }
            else if (mediaMode == MediaMode.ReviewAndUse)
            {
                ViewModel.AddToServerUploadQueue(UploadJobType.Full);
                base.ViewModel.ReviewCommand.Execute();
            }
        }

        #endregion

        /// <summary>
        /// The thumbnail is made on a thread-pool thread and not awaited, so a failure there is not
        /// seen by this activity.
        /// </summary>
        private void CreateThumbNail(string file)
        {
            ThreadPool.QueueUserWorkItem(ignored =>
            {
                FileUtils.CreateThumbNail(file);
            });
        }

        /// <summary>
        /// Reads the EXIF orientation, with a missing or Undefined tag treated as Normal. Normal
        /// and Rotate90 both give 90 degrees, Rotate180 gives 180, Rotate270 gives 270, and the
        /// flip and transverse tags give 0. The image is then decoded, rotated, re-encoded as JPEG
        /// and written over the same file.
        /// </summary>
        private void RotateImage(string imageFilename)
        {
            using (var exif = new ExifInterface(imageFilename))
            {
                var orientation = exif.GetAttributeInt(ExifInterface.TagOrientation,
                    (int)Orientation.Normal);
                if (orientation == (int)Orientation.Undefined)
                {
                    orientation = (int)Orientation.Normal;
                }
                int rotate = 0;

                switch (orientation)
                {
                    case (int)Orientation.Normal:
                        rotate = 90;
                        break;
                    case (int)Orientation.Rotate90:
                        rotate = 90;
                        break;
                    case (int)Orientation.Rotate180:
                        rotate = 180;
                        break;
                    case (int)Orientation.Rotate270:
                        rotate = 270;
                        break;
                    case (int)Orientation.FlipHorizontal:
                        break;
                    case (int)Orientation.Transverse:
                        break;
                }

                // InSampleSize 2 halves each dimension, so a 3264x2448 capture decodes as
                // 1632x1224 and becomes 1224x1632 after a 90-degree turn.
                var options = new BitmapFactory.Options
                {
                    InSampleSize = 2
                };

                using (var bitmap = BitmapFactory.DecodeFile(imageFilename, options))
                {
                    var matrix = new Matrix();
                    matrix.PostRotate(rotate);

                    // The matrix turns the whole bitmap, and the true flag filters the result.
                    using (var newBitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width,
                        bitmap.Height, matrix, true))
                    {
                        using (var binaryData = new MemoryStream())
                        {
                            // Quality 100 is the highest JPEG setting, but the file is still
                            // re-encoded.
                            newBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, binaryData);
                            var bitmapData = binaryData.ToArray();

                            // FileMode.Create truncates the original, so the rotated JPEG replaces
                            // it fully.
                            using (FileStream fs = new FileStream(imageFilename, FileMode.Create))
                            {
                                fs.Write(bitmapData, 0, bitmapData.Length);
                                fs.Close();
                            }
                        }

                        // EXIF attributes are saved after the new JPEG is written so the
                        // re-encoded file carries the location. The pixels are upright now, so
                        // the orientation tag says so.
                        AddPositionIfNecessary(exif,
                            Mvx.Resolve<ILocationService>().BestLastRecentLocation);
                        exif.SetAttribute(ExifInterface.TagOrientation, ((int)Orientation.Normal).ToString());
                        exif.SaveAttributes();
                    }
                }
            }
        }

        /// <summary>
        /// Passed as the raw-image callback to TakePicture; raw data is discarded.
        /// </summary>
        private class IgnoredPictureCallback : Java.Lang.Object, Camera.IPictureCallback
        {
            public void OnPictureTaken(byte[] data, Camera camera)
            {
            }
        }

        /// <summary>
        /// Computes the preview rotation from the sensor orientation and the display rotation. For
        /// a back camera with sensor orientation 90 and display rotation 0, (90 - 0 + 360) % 360 =
        /// 90. For a front camera with orientation 270 and rotation 0, (270 + 0) % 360 = 270, then
        /// (360 - 270) % 360 = 90, compensating for the mirrored preview.
        /// </summary>
        private void SetCameraDisplayOrientation(int cameraId, Camera camera)
        {
            Camera.CameraInfo info = new Camera.CameraInfo();
            Camera.GetCameraInfo(cameraId, info);
            SurfaceOrientation rotation = WindowManager.DefaultDisplay.Rotation;
            int degrees = 0;

            switch (rotation)
            {
                case SurfaceOrientation.Rotation0:
                    degrees = 0;
                    break;
                case SurfaceOrientation.Rotation90:
                    degrees = 90;
                    break;
                case SurfaceOrientation.Rotation180:
                    degrees = 180;
                    break;
                case SurfaceOrientation.Rotation270:
                    degrees = 270;
                    break;
            }

            int result;
            if (info.Facing == CameraFacing.Front)
            {
                result = (info.Orientation + degrees) % 360;
                result = (360 - result) % 360;
            }
            else
            {
                result = (info.Orientation - degrees + 360) % 360;
            }

            camera.SetDisplayOrientation(result);
        }

        /// <summary>
        /// Ignored when there is no camera or a capture is pending; the flag is cleared right after
        /// TakePicture so repeated taps before the callback do nothing.
        /// </summary>
        private void OnTakePictureButtonClick(object sender, EventArgs eventArgs)
        {
            Trace.Info("Capture pressed (Capture Photo)");
            if (_camera != null && _canTakePicture)
            {
                mediaMode = MediaMode.ReviewAndUse;
                _camera.TakePicture(this, new IgnoredPictureCallback(), this);
                _canTakePicture = false;
            }
        }

        #endregion
    }
}
