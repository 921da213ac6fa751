/*
 * Shows the file report screen, panning the window rather than resizing it when the keyboard
 * opens, and asks the view model to check for selected media items on every resume.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.FileWorkFlow;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace FenmeVia.UI.Droid.Views.Report.FileWorkFlow
{
    [Activity(Label = "File", Theme = "@android:style/Theme.NoTitleBar", WindowSoftInputMode = Android.Views.SoftInput.AdjustPan)]
    public class ReportFileView : BaseView<ReportFileViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ReportFile);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.CheckForSelectedMediaItems();
        }
	}
}
