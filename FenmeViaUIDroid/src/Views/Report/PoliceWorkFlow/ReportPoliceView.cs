/*
 * Shows the police report screen and, after the base lifecycle runs on every resume, has the view
 * model check for selected media items.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace FenmeVia.UI.Droid.Views.Report.PoliceWorkFlow
{
    [Activity(Label = "Report", Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportPoliceView : BaseView<ReportPoliceViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportPolice);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.CheckForSelectedMediaItems();
        }
	}
}
