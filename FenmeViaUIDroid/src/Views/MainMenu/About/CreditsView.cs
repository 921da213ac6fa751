/*
 * Activity that shows the credits view model in the shared web-view-only layout, set once the view
 * model is attached.
 */
using Android.App;
using FenmeVia.Core.ViewModels.MainMenu.About;

namespace FenmeVia.UI.Droid.Views.MainMenu.About
{
    [Activity(
        Label = "Credits",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class CreditsView : BaseView<CreditsViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.WebViewOnly);
        }
    }
}
