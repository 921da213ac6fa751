/*
 * Holds app-wide settings shared by the core project: the emergency dial number, proxy host and
 * port, storage and folder names, panel identifiers, size limits, a one-minute recency window and
 * report text. Values declared static rather than const can be reassigned at run time, while const
 * values are copied into calling code when it is compiled.
 */
using System;

namespace FenmeVia.Core
{
    public static class Constants
    {
        public static string EmergencyNumber = "112";

        public static string ProxyServerName = "dev-proxy.example" ;
        public static int ProxyServerPort = 8888 ;

        public const string SettingsFileName = "Settings.txt";
        public const string GeneralNamespace = "FenmeVia";

        public const string Shared = "Shared";
        public const string RootFolderForResources = "FenmeVia/Text";
        public const string PictureFolderName = "FenmeViaial";
        public const string PictureThumbNailFolderName = "FenmeViaial/Thumbs";
        public const string DefaultUserId = "<UnknownUserID>";
        public const string SecureStorageName = "FenmeVia";


        public const string PanelCaptureId = "capture";
        public const string PanelDescribeId = "describe";
        public const string PanelReportId = "report";


        public const int MaxWidth = 400;
        public const int MaxHeight = 400;
        public static readonly TimeSpan LastRecentPositionTimeSpan = TimeSpan.FromMinutes(1);

        public static string ReportEmailFenmeViaText = "Send to: My private account";
        /// <summary>
        /// The {0} placeholder is filled by string.Format with the address.
        /// </summary>
        public static string ReportEmailPrivateEmailAddress = "Send to: {0}";

        public static string TwitterHashTag = "#selfevident" ;




    }
}
