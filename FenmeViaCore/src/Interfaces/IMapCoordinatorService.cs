/*
 * Moves to and from the map screen, tagged with the report flow that opened it; the return path
 * carries a GeoLocation.
 */
using FenmeVia.Core.Models;

namespace FenmeVia.Core.Interfaces
{
    public interface IMapCoordinatorService
    {
        void DirectToMap(Server.Enums.MapsCoordinatorLoadedFromType mapsCoordinatorLoadedFromType);
        void DirectFromMap(Server.Enums.MapsCoordinatorLoadedFromType mapsCoordinatorLoadedFromType , GeoLocation geoLocation);
    }
}
