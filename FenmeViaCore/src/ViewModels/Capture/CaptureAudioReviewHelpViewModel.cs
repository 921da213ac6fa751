/*
 * Empty view model for the audio review help screen.
 */
namespace FenmeVia.Core.ViewModels.Capture
{
    public class CaptureAudioReviewHelpViewModel
        :  BaseFenmeViaViewModel
    {
    
    }
}
