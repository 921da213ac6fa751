/*
 * Welcome screen that clears the application settings through its view model each time it resumes,
 * which covers returning from another activity as well as first display.
 */
using Android.App;
using Android.Views;
using FenmeVia.Core.ViewModels.Register;

namespace FenmeVia.UI.Droid.Views.Register
{
    [Activity(Theme = "@android:style/Theme.NoTitleBar", Label = "Welcome")]
    public class WelcomeView : BaseView<WelcomeViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.WelcomeView);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.ClearApplicationSettings();
        }
    }
}
