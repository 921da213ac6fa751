/*
 * Kinds of captured media, each with Description text for display; MediaNone is the zero default.
 */
using System.ComponentModel;

namespace FenmeVia.Core.Enums
{
    public enum MediaType
    {
        [Description("None")]
        MediaNone,
        [Description("Photo")]
        ePhoto,
        [Description("Video")]
        eVideo,
        [Description("Audio")]
        eAudio
    }
}    
