using Cirrious.CrossCore;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.UploadManager.Services;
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
        /// Deletes the file, its entry and any upload still waiting for it, then leaves the review.
        /// </summary>
        protected void DeleteMedia()
        {
            // With no media item nothing is deleted, but the review still closes.
            if (ViewModel.MediaItem != null)
            {
                // The pending upload is found by the file path; an item may have no upload job.
                var job = Mvx.Resolve<IUploadJobRepository>().GetByPath(ViewModel.MediaItem.Path);
                if (job != null)
                {
                    Mvx.Resolve<IUploadJobRepository>().Remove(job);
                }
                Mvx.Resolve<IMediaItemRepository>().Delete(ViewModel.MediaItem);
            }
            ViewModel.DoClose();
        }
    }
}
