/*
 * Plays back a recorded video in a VideoView and offers done, report, re-record and delete
 * actions. OnViewModelSet inflates the layout and wires the four buttons. It then loads the media
 * item's path as a URI and starts playback immediately. NoHistory is true, so the activity is
 * dropped from the back stack once the user leaves it.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using FenmeVia.Core.ViewModels;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.UI.Droid.Views.Capture
{
    [Activity(
        Label = "Video",
        Theme = "@android:style/Theme.NoTitleBar",
        NoHistory = true)]
    public class CaptureVideoReview : BaseCaptureReview<CaptureVideoReviewViewModel>
    {
        #region Data members

        private Button _doneButton;
        private Button _reportButton;
        private Button _reRecordButton;
        private Button _deleteButton;
        private VideoView _videoView;

        #endregion

        #region Protected functions

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            SetContentView(Resource.Layout.CaptureVideoReview);

            _doneButton = FindViewById<Button>(Resource.Id.button_done);
            _reportButton = FindViewById<Button>(Resource.Id.button_report);
            _reRecordButton = FindViewById<Button>(Resource.Id.button_reRecord);
            _deleteButton = FindViewById<Button>(Resource.Id.button_deleteRecording);
            _doneButton.Click += DoneButtonOnClick;
            _reportButton.Click += ReportButtonOnClick;
            _reRecordButton.Click += ReRecordButtonOnClick;
            _deleteButton.Click += DeleteRecordingOnClick;

            _videoView = FindViewById<VideoView>(Resource.Id.surface_view);
            // The stored path is parsed as it stands; playback starts without waiting for any
            // prepared event.
            var uri = Android.Net.Uri.Parse(ViewModel.MediaItem.Path);
            _videoView.SetVideoURI(uri);
            _videoView.Start();
        }

        /// <summary>
        /// Re-recording is handled entirely by the view model command.
        /// </summary>
        private void ReRecordButtonOnClick(object sender, EventArgs eventArgs)
        {
            base.ViewModel.ReRecordCommand.Execute();
        }

        private void ReportButtonOnClick(object sender, EventArgs e)
        {
            OnReport();
        }

        /// <summary>
        /// Done goes straight to the main menu through the view model.
        /// </summary>
        private void DoneButtonOnClick(object sender, EventArgs eventArgs)
        {
            ViewModel.DoNavigateMainMenu();
        }

        private void DeleteRecordingOnClick(object sender, EventArgs eventArgs)
        {
            DeleteMedia();
        }

        #endregion
    }
}
