using System;
using Android.Locations;
using Android.OS;

namespace FenmeVia.UI.Droid.Services
{
    /// <summary>
    /// Pairs a position with the local time it was received.
    /// </summary>
    public class LocationEntry
    {
        public LocationEntry(Location location, DateTime timeReceived)
        {
            Location = location;
            TimeReceived = timeReceived;
        }

        public Location Location { get; private set; }
        public DateTime TimeReceived { get; private set; }
    }

    /// <summary>
    /// Keeps the last position a provider reported, with the time it arrived.
    /// </summary>
    public class LocationListener : Java.Lang.Object, ILocationListener
    {
        public LocationEntry LastLocationEntry { get; private set; }

        public void OnLocationChanged(Location location)
        {
            // The local receive time is used, not the fix's own timestamp, and each update
            // replaces the previous entry.
            LastLocationEntry = new LocationEntry(location, DateTime.Now);
        }

        /// <summary>
        /// Provider and status changes are ignored; only positions are kept.
        /// </summary>
        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }
    }
}
