/*
 * Empty view model for the photo capture help screen.
 */
namespace FenmeVia.Core.ViewModels.Capture
{
    public class CapturePhotoHelpViewModel
        :  BaseFenmeViaViewModel
    {
    
    }
}
