/*
 * A mutable latitude and longitude pair stored as doubles, set by the constructor and changeable
 * afterwards.
 */
namespace FenmeVia.Core.Models
{
    public class GeoLocation
    {
        public GeoLocation(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
