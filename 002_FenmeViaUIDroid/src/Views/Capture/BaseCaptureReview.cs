using Cirrious.CrossCore;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.ViewModels.Capture;

namespace FenmeVia.UI.Droid.Views.Capture
{
    public class BaseCaptureReview<TViewModel> : BaseView<TViewModel> where TViewModel : BaseCaptureReviewViewModel
    {
        protected void OnReport()
        {
            ViewModel.ReportCommand.Execute();
        }

        /// <summary>
        /// Deletes the file and its entry, then leaves the review.
        /// </summary>
        protected void DeleteMedia()
        {
            if (ViewModel.MediaItem != null)
            {
                Mvx.Resolve<IMediaItemRepository>().Delete(ViewModel.MediaItem);
            }
            ViewModel.DoClose();
        }
    }
}
