namespace FenmeVia.Core.Models
{
    /// <summary>
    /// Keys for metadata dictionaries returned by the extractors.
    /// </summary>
    public enum ExifItemType
    {
        DeviceType,

        PixelXSize,
        PixelYSize,

        RecordDate,
        Filename,
        RecordDuration,
        MediaType,


         /// <summary>
         /// Latitude and longitude are separate keys; both are needed for a position.
         /// </summary>
         MediaLocationLat,      // position lat/lng of media
         MediaLocationLng,     // position lat/lng of media

         /// <summary>
         /// Checksum of the item's contents.
         /// </summary>
         ItemCrc
    }
}
