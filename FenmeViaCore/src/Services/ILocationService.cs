using FenmeVia.Core.Models;

namespace FenmeVia.Core.Services
{
    public interface ILocationService
    {
        // added for Create Report screen but may find a use elsewhere one day
        GeoLocation BestLastRecentLocation { get; }
        /// <summary>
        /// The location service must be started with StartListening for fresh positions.
        /// </summary>
        GeoLocation BestLastLocation { get; }

        void StartListening();
        void StopListening();
    }
}
