/*
 * Activity that shows the About layout once its view model is attached; there is no other
 * behaviour.
 */
using Android.App;
using FenmeVia.Core.ViewModels.MainMenu.About;

namespace FenmeVia.UI.Droid.Views.MainMenu.About
{
    [Activity(
        Label = "About",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class AboutView : BaseView<AboutViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.About);
        }
    }
}
