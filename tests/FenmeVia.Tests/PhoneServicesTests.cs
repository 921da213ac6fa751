using System;
using Android.Locations;
using Android.Net;
using FenmeVia.UI.Droid.Services;
using Xunit;

namespace FenmeVia.Tests
{
    public class PhoneServicesTests
    {
        [Fact]
        public void TheLastFixIsRecentUntilItsTimeRunsOut()
        {
            LocationService.LocationManager = new LocationManager();
            var fresh = new LocationService(TimeSpan.FromMinutes(5));
            // A negative age means no fix ever counts as recent, yet the last fix is still kept.
            var stale = new LocationService(TimeSpan.FromMinutes(-1));
            fresh.StartListening();
            stale.StartListening();

            // There is no location until the first fix is reported.
            Assert.Null(fresh.BestLastLocation);
            LocationManager.Fix(51.5, -0.12);

            Assert.Equal(51.5, fresh.BestLastRecentLocation.Latitude);
            Assert.Equal(-0.12, fresh.BestLastRecentLocation.Longitude);
            Assert.Null(stale.BestLastRecentLocation);
            Assert.Equal(51.5, stale.BestLastLocation.Latitude);

            fresh.StopListening();
            stale.StopListening();
        }

        [Fact]
        public void WifiMobileAndNoNetwork()
        {
            var network = new NetworkService();
            // The service only reads the static manager when asked, so setting it after
            // construction works.
            NetworkService.ConnectivityManager = new ConnectivityManager();
            try
            {
                ConnectivityManager.SetNetwork(ConnectivityType.Mobile);
                Assert.True(network.IsNetworkConnected());
                Assert.False(network.IsWifiConnected());

                ConnectivityManager.SetNetwork(ConnectivityType.Wifi);
                Assert.True(network.IsWifiConnected());

                ConnectivityManager.SetNetwork(null);
                Assert.False(network.IsNetworkConnected());
            }
            finally
            {
                // Puts back Wifi and clears the manager so later tests see the default network.
                ConnectivityManager.SetNetwork(ConnectivityType.Wifi);
                NetworkService.ConnectivityManager = null;
            }
        }
    }
}
