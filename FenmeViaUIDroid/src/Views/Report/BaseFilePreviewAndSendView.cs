/*
 * Shared base for the preview-and-send screens. Once the view model is set it subscribes to
 * ReportSent and CancelUpload, turns each event into an alert dialog on the UI thread, and
 * unsubscribes on destroy. Subclasses set their layout and then call base.OnViewModelSet, which is
 * what wires the events.
 */
using System;
using Android.App;
using Android.Content;
using FenmeVia.Core.ViewModels.Report;

namespace FenmeVia.UI.Droid.Views.Report
{
    public partial class BaseFilePreviewAndSendView<TViewModel> : BaseView<TViewModel> where TViewModel : BasePreviewAndSendViewModel
    {
        protected override void OnViewModelSet()
        {
            // These handlers hold a reference to this activity, so OnDestroy removes them to keep
            // the view model from calling into a destroyed screen.
            ViewModel.ReportSent += OnReportSent;
            ViewModel.CancelUpload += OnCancelUpload;
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.ReportSent -= OnReportSent;
            ViewModel.CancelUpload -= OnCancelUpload;
        }

        private void OnReportSent(object s, ReportSentEventArgs e)
        {
            // The event may arrive off the UI thread, and dialogs must be built and shown on it.
            RunOnUiThread(() => 
            {
                if(e.Success)
                {
                    // Not cancelable, so back and outside taps do not close it; the Finish button
                    // and its FinishButton_Handler are the only way out.
                    var alert = new AlertDialog.Builder(this)
                        .SetTitle("Report Sent")
                        .SetMessage(e.Description)

                        .SetPositiveButton("Finish", FinishButton_Handler)
                        .SetCancelable(false)
                        .Create();

                    alert.Show();
                }
                else
                {
                    // show an error
                    var alert = new AlertDialog.Builder(this)
                        .SetTitle("Report Send Failure")
                        .SetMessage ("Please try again, or email error@support.example about this issue.")
                        .Create();
                    // This one keeps the default cancelable setting and has no buttons, so back or
                    // an outside tap dismisses it.
                    alert.Show();

                }
            });
        }

        private void OnCancelUpload(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
                {
                    // The OK handler is empty; pressing an AlertDialog button still dismisses the
                    // dialog.
                    var alert = new AlertDialog.Builder(this)
                        .SetTitle("Upload cancelled")
                        .SetPositiveButton("OK", (param0, param1) => { })
                        .SetCancelable(false)
                        .Create();
                    alert.Show();
                }
            );
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Fields are refreshed on every resume, including a return from another screen.
            ViewModel.UpdateFields();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
