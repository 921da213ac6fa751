/*
 * Records video by handing off to the system camera app with an ACTION_VIDEO_CAPTURE intent, then
 * offers use or cancel. The start button picks a new output file, stores its path in the field and
 * the view model, and starts the intent for a result. OnActivityResult records start and stop on
 * the view model; on success it queues a background thumbnail and sets _videoFinishedOk, which
 * makes OnResume show the use-or-cancel dialog. The path and flag are saved and restored through
 * the instance state, so they survive the activity being recreated while the camera app is in
 * front.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Widget;
using Cirrious.CrossCore;
using Java.IO;
using Java.Util.Zip;
using FenmeVia.Core;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.ViewModels.Capture;
using Trace = FenmeVia.Core.Trace;

namespace FenmeVia.UI.Droid.Views.Capture
{
    [Activity(
        Label = "Capture Video",
        Theme = "@android:style/Theme.NoTitleBar",
        MainLauncher = false,
        NoHistory = false)]
    public class CaptureVideoView : BaseCaptureView<CaptureVideoViewModel>
    {
        #region Data members

        /// <summary>
        /// Request code matched in OnActivityResult to recognise the video capture result.
        /// </summary>
        private const int TAKE_VIDEO = 123441;
        private ImageButton _startStopButton;
        private string _path;
        /// <summary>
        /// Set only by a capture result and nothing here clears it, so every OnResume after a
        /// successful capture shows the dialog again.
        /// </summary>
        private bool _videoFinishedOk;

        #endregion;

        /// <summary>
        /// Review-and-use is the only mode set here, so a finished video always goes through the
        /// use-or-cancel dialog.
        /// </summary>
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.CaptureVideo);
            mediaMode = MediaMode.ReviewAndUse;
            _startStopButton = FindViewById<ImageButton>(Resource.Id.button_start_stop);
            _startStopButton.Click += StartStopButtonOnClick;
        }

        private void StartStopButtonOnClick(object sender, EventArgs eventArgs)
        {
            StartVideo();
        }

        private void StartVideo()
        {
            Trace.Info("Start Video");
            SetMediaFile(FileUtils.GetOutputMediaFile(FileUtils.MEDIA_TYPE_VIDEO, 0).ToString());

            ViewModel.MediaFileName = _path;
            Intent intent = new Intent(MediaStore.ActionVideoCapture);
            var file = new Java.IO.File(_path);
            // ExtraOutput tells the camera app to write the video to the chosen file instead of
            // its own location.
            intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(file));

            // The view model is started before the camera app is launched.
            ViewModel.Start();
            StartActivityForResult(intent, TAKE_VIDEO);
        }

        private void SetMediaFile(string path)
        {
            _path = path;
            ViewModel.MediaFileName = path;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            Trace.Info("OnSaveInstanceState");
            outState.PutString("Path", _path);
            outState.PutBoolean("VideoFinishedOk", _videoFinishedOk);
        }

        /// <summary>
        /// A missing or empty saved path leaves the current path untouched; the success flag is
        /// always restored.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            var path = savedInstanceState.GetString("Path");
            _videoFinishedOk = savedInstanceState.GetBoolean("VideoFinishedOk");
            Trace.Info("OnRestoreInstanceState");
            if (!string.IsNullOrEmpty(path))
            {
                SetMediaFile(path);
            }
        }

        /// <summary>
        /// Start and stop are recorded for every result of this request, including a cancelled one.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            Trace.Info("OnActivityResult {0} {1}", resultCode, ViewModel.MediaFileName);
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == TAKE_VIDEO)
            {
                ViewModel.StartRecording();
                ViewModel.StopRecording();
                if (resultCode == Result.Ok)
                {
                    // The thumbnail is built off the UI thread from the view model's file name as
                    // read when the job runs.
                    WaitCallback threadJob = (ignored) =>
                    {
                        FileUtils.CreateVideoThumbNail(ViewModel.MediaFileName);
                    };
                    ThreadPool.QueueUserWorkItem(threadJob);
                    _videoFinishedOk = true;
                }
                else
                {
                    _videoFinishedOk = false;
                }
            }
        }

        /// <summary>
        /// Runs after OnActivityResult on return from the camera app, so the flag set there is
        /// already visible.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            Trace.Info("Resume VideoFinishedOk:{0}", _videoFinishedOk);
            if (_videoFinishedOk)
            {
                Trace.Info("ShowUseOrCancelDialog");
                ShowUseOrCancelDialog();
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            Trace.Info("OnRestart");
        }

        protected override void OnPause()
        {
            base.OnPause();
            Trace.Info("OnPause");
        }

        /// <summary>
        /// After the base use handling, the review screen is opened.
        /// </summary>
        protected override void OnMediaUse(object sender, EventArgs ignoredEventArgs)
        {
            base.OnMediaUse(sender, ignoredEventArgs);
            base.ViewModel.ReviewCommand.Execute();
        }
    }
}
