using Android.Content;
using FenmeVia.Core.ViewModels.Report;

namespace FenmeVia.UI.Droid.Views.Report
{
    public partial class BaseFilePreviewAndSendView<TViewModel>
    {
        /// <summary>
        /// The report is sent: back to the main menu.
        /// </summary>
        private void FinishButton_Handler(object sender, DialogClickEventArgs e)
        {
            ViewModel.DoNavigateMainMenu();
        }
    }
}
