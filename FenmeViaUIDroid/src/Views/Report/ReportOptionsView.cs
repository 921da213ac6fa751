/*
 * Shows the report options layout; NoHistory removes this activity from the back stack once the
 * user leaves it, so back skips over it.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace FenmeVia.UI.Droid.Views.Report
{
    [Activity(Label = "Report", Theme = "@android:style/Theme.NoTitleBar", NoHistory = true)]
    public class ReportOptionsView : BaseView<ReportOptionsViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportOptions);
        }

	}
}
