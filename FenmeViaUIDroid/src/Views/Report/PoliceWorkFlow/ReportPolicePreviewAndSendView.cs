/*
 * Police-workflow preview screen: inflates its layout and then calls the shared base, whose
 * OnViewModelSet links the report-sent and upload-cancelled events to alert dialogs.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;
using Android.Content;
using Cirrious.CrossCore;
using FenmeVia.Core;
using FenmeVia.Core.ViewModels.Report;
using Cirrious.MvvmCross.Binding.BindingContext;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.UI.Droid.Views.Report.PoliceWorkFlow
{
    [Activity(Label = "Preview & Send", Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportPolicePreviewAndSendView : BaseFilePreviewAndSendView<ReportPolicePreviewAndSendViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportPolicePreviewAndSend);
            // Without this call the base never subscribes, and no alert appears when a report is
            // sent or an upload is cancelled.
            base.OnViewModelSet();
        }
	}
}
