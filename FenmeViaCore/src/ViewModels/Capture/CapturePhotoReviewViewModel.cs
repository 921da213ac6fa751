/*
 * Photo review screen that inherits the shared review behaviour and adds only a command opening
 * the photo review help screen.
 */
using Cirrious.MvvmCross.ViewModels;

namespace FenmeVia.Core.ViewModels.Capture
{
    public class CapturePhotoReviewViewModel
        : BaseCaptureReviewViewModel
    {
        public IMvxCommand HelpCommand
		{
			get
			{
				return new MvxCommand(
					() =>
					{
                        ShowViewModel<CapturePhotoReviewHelpViewModel>();
					});
			}
		}
    }
}
