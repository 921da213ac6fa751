using System;
using Android.App;
using Android.Media;
using Android.Widget;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.UI.Droid.Views.Capture
{
    /// <summary>
    /// Records audio into a new file; stopping saves and queues it, then opens its review.
    /// </summary>
    [Activity(
        Label = "Audio",
        Theme = "@android:style/Theme.NoTitleBar",
        NoHistory = false)]
    public class CaptureAudioView : BaseCaptureView<CaptureAudioViewModel>
    {
        private MediaRecorder _mediaRecorder;
        private Button _recordButton;

        protected override void OnViewModelSet()
        {
            // The base call comes first so the tick timer runs.
            base.OnViewModelSet();
            SetContentView(Resource.Layout.CaptureAudio);
            // Recordings on this screen are reviewed after capture.
            mediaMode = MediaMode.ReviewAndUse;

            _recordButton = FindViewById<Button>(Resource.Id.button_record);
            _recordButton.Click += OnRecordButtonClick;
        }

        /// <summary>
        /// Ticks arrive on a pool thread and go to the view model without marshalling.
        /// </summary>
        protected override void TimerCallback(object state)
        {
            ViewModel.OnTimerTick();
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Leaving the screen ends a recording, which is kept like any other.
            if (_mediaRecorder != null)
            {
                StopRecording();
            }
        }

        private void OnRecordButtonClick(object sender, EventArgs eventArgs)
        {
            // A null recorder means idle, so one button both starts and stops.
            if (_mediaRecorder == null)
            {
                StartRecording();
            }
            else
            {
                StopRecording();
                // Review opens only when the button stops the recording; a stop caused by leaving
                // the screen queues the file without review.
                ViewModel.ReviewCommand.Execute();
            }
        }

        private void StartRecording()
        {
            // Each recording gets a new file, whose name must be set before SetOutputFile.
            ViewModel.MediaFileName = FileUtils.GetOutputMediaFile(FileUtils.MEDIA_TYPE_AUDIO).ToString();
            _mediaRecorder = new MediaRecorder();
            // Source, output format, encoder, output file, prepare, start: MediaRecorder throws
            // IllegalStateException if this order changes.
            _mediaRecorder.SetAudioSource(AudioSource.Mic);
            _mediaRecorder.SetOutputFormat(OutputFormat.Mpeg4);
            _mediaRecorder.SetAudioEncoder(AudioEncoder.Aac);
            _mediaRecorder.SetOutputFile(ViewModel.MediaFileName);
            _mediaRecorder.Prepare();
            _mediaRecorder.Start();
            ViewModel.StartRecording();
            _recordButton.Text = "Stop";
        }

        private void StopRecording()
        {
            // Stop throws a RuntimeException when no valid data was recorded, such as right after
            // Start.
            _mediaRecorder.Stop();
            _mediaRecorder.Release();
            // A null recorder marks the idle state for the button and for OnStop.
            _mediaRecorder = null;
            ViewModel.StopRecording();
            // Every stopped recording is queued, whether or not it is reviewed.
            ViewModel.AddToServerUploadQueue(UploadJobType.Full);
            _recordButton.Text = "Record";
        }
    }
}
