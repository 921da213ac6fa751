/*
 * Displays the police report options layout for its view model and adds no behaviour beyond
 * inflating it.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.UI.Droid.Views.Report.PoliceWorkFlow
{
    [Activity(Label = "Report: Police", Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportPoliceOptionsView : BaseView<ReportPoliceOptionsViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportPoliceOptions);
        }
	}
}
