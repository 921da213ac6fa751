/*
 * Sussex hate crime splash activity that inflates its layout for the view model; unlike the London
 * screen it wires no tap handler.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.UI.Droid.Views.Report.PoliceWorkFlow
{
    [Activity(Label = "Sussex Hate Crime Support", Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportHateSussexSplashView : BaseView<ReportHateSussexSplashViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportHateSussexSplashView);
        }
    }
}
