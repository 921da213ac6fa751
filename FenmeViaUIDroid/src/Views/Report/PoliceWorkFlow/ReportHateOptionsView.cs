/*
 * Activity that inflates the hate crime options layout for its view model, with no code beyond
 * setting the content view.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.UI.Droid.Views.Report.PoliceWorkFlow
{
    [Activity(Label = "Hate Crime Support", Theme="@android:style/Theme.NoTitleBar")]
    public class ReportHateOptionsView : BaseView<ReportHateOptionsViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportHateOptionsView);
        }
    }
}
