using System;
using Android.App;
using Android.Content;
using FenmeVia.Core;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.ViewModels.Describe.AudioStatement;

namespace FenmeVia.UI.Droid.Views.Describe.VideoStatement
{
    public partial class BaseAudioStatementView<TViewModel>
    {
        /// <summary>
        /// Records into a new audio file, which the view model records as its media file.
        /// </summary>
        private void StartRecording()
        {
            var path = FileUtils.GetOutputMediaFile(FileUtils.MEDIA_TYPE_AUDIO).ToString();
            ViewModel.MediaFileName = path;
            _mediaRecorder.SetOutputFile(path);
            _mediaRecorder.Prepare();
            _mediaRecorder.Start();
            ViewModel.StartRecording();
        }

        /// <summary>
        /// Stops and saves the statement, then asks what to do with it.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            if (!_captured)
            {
                _mediaRecorder.Stop();
                _mediaRecorder.Release();
                ViewModel.StopRecording();
                _captured = true;
                InitialiseRecording();
                if (_vuMeter != null)
                {
                    _vuMeter.SetRecorder(_mediaRecorder);
                }
            }
            SetButtonState(State.Save);
            ReportOrDescribeDialog();
        }

        private void OnClose(object sender, EventArgs e)
        {
            ViewModel.DoClose();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Leaving the screen while recording keeps the statement, as Save would.
            if (ViewModel.IsRecording)
            {
                _mediaRecorder.Stop();
                ViewModel.StopRecording();
            }
            _mediaRecorder.Release();
        }
    }
}
