using Android.Net;
using FenmeVia.Core.Services;

namespace FenmeVia.UI.Droid.Services
{
    public class NetworkService : INetworkService
    {
        /// <summary>
        /// Set by the main menu, like LocationService.LocationManager.
        /// </summary>
        public static ConnectivityManager ConnectivityManager { get; set; }

        /// <summary>
        /// Reports false, with no exception, while the static manager is unset.
        /// </summary>
        public bool IsNetworkConnected()
        {
            var info = ConnectivityManager == null ? null : ConnectivityManager.ActiveNetworkInfo;
            return info != null && info.IsConnected;
        }

        public bool IsWifiConnected()
        {
            var info = ConnectivityManager == null ? null : ConnectivityManager.ActiveNetworkInfo;
            // Only a connected Wi-Fi network counts; mobile data gives false.
            return info != null && info.IsConnected && info.Type == ConnectivityType.Wifi;
        }
    }
}
