/*
 * London hate crime splash screen whose details text opens specialised help through the view model
 * when tapped.
 */
using Android.App;
using Android.Widget;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.UI.Droid.Views.Report.PoliceWorkFlow
{
    [Activity(Label = "London Hate Crime Support", Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportHateLondonSplashView : BaseView<ReportHateLondonSplashViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportHateLondonSplashView);

            var detailsTextView = FindViewById<TextView>(Resource.Id.detailsTextView);
            // The handler is a lambda, so it cannot be unsubscribed and stays attached for the
            // activity's lifetime.
            detailsTextView.Click += (sender, args) =>
                {
                    ViewModel.ShowSpecialisedHelpViewModel();
                };
        }
    }
}
