/*
 * Keeps the server base addresses and the relative PHP script paths that ServerHttpApiService
 * joins to build each request URL.
 */
namespace FenmeVia.Core.Server
{
    public class RestEndPoints
    {
        public RestEndPoints()
        {
        }
        
        /// <summary>
        /// Base URLs end with a slash and the paths below start without one, so joining a base with
        /// a path gives a single slash between them.
        /// </summary>
        public static string DevelopmentBaseUrl = "http://dev.reporting-api.example/";
        public static string ProductionBaseUrl = "https://www.reporting-api.example/";
          
        public static string ForgottenPassword = "v2/forgotten_password.php";

        public static string UserInformation = "v2/user_id.php";

        public static string GetUserInformation = "v2/user_info.php";
        
        public static string MediaInformationUpload = "v2/upload_meta.php";

        public static string MediaDataUpload = "v2/upload_data.php";

        public static string ReportToPolice = "v2/report_police.php";

        public static string ReportToOther = "v2/report_other.php";

    }
}
