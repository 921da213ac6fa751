/*
 * Empty view model for the photo review help screen.
 */
namespace FenmeVia.Core.ViewModels.Capture
{
    public class CapturePhotoReviewHelpViewModel
        :  BaseFenmeViaViewModel
    {
    
    }
}
