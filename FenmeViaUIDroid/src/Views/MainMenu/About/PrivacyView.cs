/*
 * Activity that shows the privacy view model in the shared web-view-only layout, set once the view
 * model is attached.
 */
using Android.App;
using FenmeVia.Core.ViewModels.MainMenu.About;

namespace FenmeVia.UI.Droid.Views.MainMenu.About
{
    [Activity(
        Label = "Privacy",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class PrivacyView : BaseView<PrivacyViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.WebViewOnly);
        }
    }
}
