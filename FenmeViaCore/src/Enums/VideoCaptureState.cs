/*
 * Two phases of video capture: before recording and after it.
 */
namespace FenmeVia.Core.Enums
{
    public enum VideoCaptureState
    {
        PreCapture,
        PostCapture
    }
}
