using System;
using System.Threading;
using Android.App;
using Android.Media;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.Models;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.UI.Droid.Views.Capture
{
    /// <summary>
    /// What a capture does once it is made: queue it only, review it, or upload it at once.
    /// </summary>
    public enum MediaMode
    {
        RecordOnly,
        ReviewAndUse,
        InstantUpload
    }

    /// <summary>
    /// Base of the capture screens: a one-second timer for the recording's duration, and the
    /// use-or-record-again question once a capture is made.
    /// </summary>
    public class BaseCaptureView<TViewModel> : BaseView<TViewModel> where TViewModel : BaseCaptureViewModel
    {
        protected MediaMode mediaMode = MediaMode.RecordOnly;

        private Timer _timer;

        protected virtual string ReRecordString
        {
            get { return "Record Again"; }
        }

        protected override void OnViewModelSet()
        {
            _timer = new Timer(TimerCallback, null, 1000, 1000);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        protected virtual void TimerCallback(object state)
        {
        }

        protected void ShowUseOrCancelDialog()
        {
            new AlertDialog.Builder(this)
                .SetMessage("Use this recording?")
                .SetPositiveButton("Use", OnMediaUse)
                .SetNegativeButton(ReRecordString, OnReRecord)
                .SetCancelable(false)
                .Create()
                .Show();
        }

        /// <summary>
        /// The capture is used: it joins the upload queue.
        /// </summary>
        protected virtual void OnMediaUse(object sender, EventArgs e)
        {
            ViewModel.AddToServerUploadQueue(UploadJobType.Full);
        }

        protected virtual void OnReRecord(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores a known location in the picture's EXIF data, as ExifExtractorService reads it.
        /// </summary>
        protected void AddPositionIfNecessary(ExifInterface exif, GeoLocation location)
        {
            if (location != null)
            {
                exif.SetAttribute("UserComment", GeoHelper.ConvertToString(location));
            }
        }
    }
}
