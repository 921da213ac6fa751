/*
 * File-workflow preview screen that inflates its own layout and then hands over to the shared
 * base, which hooks the report-sent and upload-cancelled alerts.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.FileWorkFlow;
using Android.Content;
using Cirrious.MvvmCross.Binding.BindingContext;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.UI.Droid.Views.Report.FileWorkFlow
{
    [Activity(Label = "Preview & Send", Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportFilePreviewAndSendView : BaseFilePreviewAndSendView<ReportFilePreviewAndSendViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportFilePreviewAndSend);
            // Called after SetContentView, so the base's event wiring happens once this screen's
            // layout is inflated.
            base.OnViewModelSet();
        }
	}
}
