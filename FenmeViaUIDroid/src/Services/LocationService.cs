/*
 * Tracks the device position by registering two listeners, one for the network provider and one
 * for GPS, with a shared static Android LocationManager, and turns their last fixes into
 * GeoLocation values. The LocationManager property must be set before StartListening, otherwise
 * starting and stopping do nothing. A flag pairs StartListening with StopListening, so repeated
 * calls neither register nor remove the listeners twice. When both fixes qualify, readers get the
 * GPS fix.
 */
using Android.Locations;
using FenmeVia.Core.Models;
using FenmeVia.Core.Services;
using System;

namespace FenmeVia.UI.Droid.Services
{
    public class LocationService
        : Java.Lang.Object, 
        ILocationService
    {
        private bool _isListening;
        /// <summary>
        /// Maximum age of a fix accepted by BestLastRecentLocation.
        /// </summary>
        private readonly TimeSpan _recentTimespan;
        private readonly LocationListener _networkLocationListener;
        private readonly LocationListener _gpsLocationListener;

        /// <summary>
        /// Static, so every instance shares it; while it is null, listening is disabled.
        /// </summary>
        public static LocationManager LocationManager
        {
            get;
            set;
        }

        public LocationService(TimeSpan recentTimespan)
        {
            _recentTimespan = recentTimespan;
            _networkLocationListener = new LocationListener();
            _gpsLocationListener = new LocationListener();
        }
       
        public void StartListening()
        {
            if (LocationManager != null && !_isListening)
            {
                // A zero minimum time and a zero minimum distance ask each provider for every
                // update it produces.
                LocationManager.RequestLocationUpdates(
                    LocationManager.NetworkProvider, 
                    0, 
                    0, 
                    _networkLocationListener);

                LocationManager.RequestLocationUpdates(
                    LocationManager.GpsProvider, 
                    0, 
                    0, 
                    _gpsLocationListener);

                _isListening = true;                
            }
        }

        public void StopListening()
        {
            if (LocationManager != null && _isListening)
            {
                LocationManager.RemoveUpdates(_networkLocationListener);
                LocationManager.RemoveUpdates(_gpsLocationListener);
                _isListening = false;
            }
        }

        public GeoLocation BestLastRecentLocation
        {
            get
            {
                if (IsLocationEntryValid(_gpsLocationListener.LastLocationEntry))
                    return CreateGeoLocation(_gpsLocationListener.LastLocationEntry.Location);

                if (IsLocationEntryValid(_networkLocationListener.LastLocationEntry))
                    return CreateGeoLocation(_networkLocationListener.LastLocationEntry.Location);

                return null;
            }
        }

        /// <summary>
        /// Ignores age, so it may return a stale fix; it returns null only when neither listener
        /// has an entry.
        /// </summary>
        public GeoLocation BestLastLocation
        {
            get
            {
                if (_gpsLocationListener.LastLocationEntry != null)
                    return CreateGeoLocation(_gpsLocationListener.LastLocationEntry.Location);

                if (_networkLocationListener.LastLocationEntry != null)
                    return CreateGeoLocation(_networkLocationListener.LastLocationEntry.Location);

                return null;
            }
        }

        private bool IsLocationEntryValid(LocationEntry locationEntry)
        {
            // With a 30-second timespan, an entry received 40 seconds ago is before the cutoff and
            // is rejected, while one received 10 seconds ago passes.
            var recentTimestamp = DateTime.Now - _recentTimespan;

            return locationEntry != null && 
                locationEntry.TimeReceived >= recentTimestamp;
        }

        private GeoLocation CreateGeoLocation(Location location)
        {
            // Only latitude and longitude are carried over.
            return new GeoLocation
            (	
                location.Latitude,
                location.Longitude
            );
        }
    }
}
