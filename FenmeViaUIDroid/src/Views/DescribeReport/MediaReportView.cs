/*
 * Shows the describe-or-report layout for a media item, and Back goes to the main menu through the
 * view model instead of the default back navigation.
 */
using Android.App;
using FenmeVia.Core.ViewModels.DescribeOrReport;

namespace FenmeVia.UI.Droid.Views.DescribeReport
{
    [Activity(
        Label = "Report",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class MediaReportView : BaseView<MediaReportViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.DescribeOrReportMedia);
        }

        public override void OnBackPressed()
        {
            ViewModel.DoNavigateMainMenu();
        }
    }
}
