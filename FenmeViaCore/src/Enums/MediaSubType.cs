namespace FenmeVia.Core.Enums
{
    public enum MediaSubType
    {
        /// <summary>
        /// Distinguishes commentary and statement recordings from plain captures that share the
        /// same MediaType.
        /// </summary>
        MediaNormal,                // standard media type as returned from camera
        MediaVoiceOverToPhoto,      // as normal but is commentary for a photo
        MediaVoiceOverToVideo,      // as normal but is commentary for a video
        MediaVideoStatement         // is a Video Statement (used in Police path)
    }
}
