/*
 * Holds a fixed table from each listed ExifItemType to its snake_case key text, built once by the
 * static constructor.
 */
using System.Collections.Generic;

namespace FenmeVia.Core.Models
{
    public static class ExifItems
    {
        private static readonly Dictionary<ExifItemType, string> items;

        static ExifItems()
        {
            // Each key may appear only once; a repeated key would make the initializer throw and
            // fail type initialization.
            items = new Dictionary<ExifItemType, string>
                {
                    {ExifItemType.DeviceType, "device_type"},
                    {ExifItemType.PixelXSize, "pixel_x_size"},
                    {ExifItemType.PixelYSize, "pixel_y_szie"},
                    {ExifItemType.RecordDate, "record_date"},
                    {ExifItemType.Filename, "filename"},
                    {ExifItemType.RecordDuration, "record_duration"},
                    {ExifItemType.MediaType, "media_type"},
                    {ExifItemType.MediaLocationLat, "media_location_lat"},
                    {ExifItemType.MediaLocationLng, "media_location_lng"},
                    {ExifItemType.ItemCrc, "item_crc"},
                };
        }
    }
}
