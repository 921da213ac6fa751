using Android.App;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.UI.Droid.Views.Capture
{
    [Activity(
        Label = "Help",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class CapturePhotoReviewHelpView : BaseView<CapturePhotoReviewHelpViewModel>
    {
        protected override void OnViewModelSet()
        {
            // Only a static layout is shown; nothing from the view model is bound here.
            SetContentView(Resource.Layout.CapturePhotoReviewHelp);
        }
    }
}
