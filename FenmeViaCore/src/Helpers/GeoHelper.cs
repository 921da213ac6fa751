/*
 * Converts a GeoLocation to and from a "lat,lng" string written with invariant culture, so the
 * decimal mark is always a dot and the comma is only the separator.
 */
using System;
using System.Globalization;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.Helpers
{
    public static class GeoHelper
    {
        public static string ConvertToString(GeoLocation location)
        {
            if (location == null)
            {
                return string.Empty;
            }

            var latitude = location.Latitude.ToString(CultureInfo.InvariantCulture);
            var longitude = location.Longitude.ToString(CultureInfo.InvariantCulture);

            return string.Format("{0},{1}", latitude, longitude);
        }

        public static GeoLocation ConvertToLocation(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                var split = str.Split(',');
                // Exactly two parts are needed: "51.5,-0.12" gives a location, while "1,2,3" or
                // "51.5" gives null.
                if (split.Length == 2)
                {
                    var latString = split[0];
                    var longString = split[1];

                    if (!string.IsNullOrEmpty(latString) && !string.IsNullOrEmpty(longString))
                    {
                        try
                        {
                            // Each part is parsed as a float and then widened to double by the
                            // constructor; text that fails to parse is caught below and gives
                            // null.
                            return new GeoLocation(float.Parse(latString, CultureInfo.InvariantCulture), float.Parse(longString, CultureInfo.InvariantCulture));
                        }
                        catch
                        {

                        }
                    }
                }
            }

            return null;
        }
    }
}
