/*
 * Audio review screen that only inherits the shared capture review behaviour.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.UploadManager.Enums;

namespace FenmeVia.Core.ViewModels.Capture
{
    public class CaptureAudioReviewViewModel
        : BaseCaptureReviewViewModel
    {
	    public CaptureAudioReviewViewModel()
	    {
	    }
    }
}
