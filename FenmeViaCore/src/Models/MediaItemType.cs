/*
 * Kinds of report media item, each carrying Description text for display.
 */
using System.ComponentModel;

namespace FenmeVia.Core.Models
{
    public enum MediaItemType
    {
        [Description("Video Report")]
        VideoReport,

        [Description("Audio Report")]
        AudioReport,

        [Description("Photo Report")]
        PhotoReport,

        /// <summary>
        /// Commentary is the entry whose display text is not "&lt;kind&gt; Report" or "&lt;kind&gt;
        /// Statement".
        /// </summary>
        [Description("Commentary")]
        Commentary,

        [Description("Video Statement")]
        VideoStatement,

        [Description("Crime Statement")]
        CrimeStatement


    }
}
