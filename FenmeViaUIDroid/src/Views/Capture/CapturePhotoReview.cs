using System;
using Android.App;
using Android.Graphics;
using Android.Widget;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.UI.Droid.Views.Capture
{
    [Activity(
        Label = "Photo",
        Theme = "@android:style/Theme.NoTitleBar",
        NoHistory = false)]
    public class CapturePhotoReview : BaseCaptureReview<CapturePhotoReviewViewModel>
    {
        /// <summary>
        /// Base set-up runs first; the layout must be set before any FindViewById call can find the
        /// buttons.
        /// </summary>
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            SetContentView(Resource.Layout.CapturePhotoReview);

            FindViewById<Button>(Resource.Id.button_done).Click += (sender, e) => ViewModel.DoNavigateMainMenu();
            FindViewById<Button>(Resource.Id.button_report).Click += (sender, e) => OnReport();
            FindViewById<Button>(Resource.Id.button_reRecord).Click += (sender, e) => ViewModel.ReRecordCommand.Execute();
            FindViewById<Button>(Resource.Id.button_deleteRecording).Click += (sender, e) => DeleteMedia();

            // The photo is decoded at full size; when the file cannot be decoded, DecodeFile
            // returns null and the view shows no image.
            FindViewById<ImageView>(Resource.Id.photo_view).SetImageBitmap(BitmapFactory.DecodeFile(ViewModel.FileName));
        }
    }
}
