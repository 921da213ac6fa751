using Android.App;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.UI.Droid.Services
{
    /// <summary>
    /// The app's title and version, as the manifest declares them.
    /// </summary>
    public class AppInfoService : IAppInfoService
    {
        public string GetAppVersion()
        {
            var context = Application.Context;
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }

        public string GetAppTitleAndVersion()
        {
            return string.Format("{0} {1}", Application.Context.PackageManager.ApplicationLabel, GetAppVersion());
        }
    }
}
