/*
 * Reports whether any network is connected, and separately whether Wi-Fi is.
 */
namespace FenmeVia.Core.Services
{
    public interface INetworkService
    {
        bool IsNetworkConnected();
        bool IsWifiConnected();
    }
}
