/*
 * Describes one captured or imported media file. The mappers read its path, type, sub type,
 * creation time, capture location and import flag, and reports join its UploadId values.
 */
using System;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Server.Enums;

namespace FenmeVia.Core.Models
{
    public class MediaItem
    {
        /// <summary>
        /// The mappers match selections on this value and send it as the upload file name.
        /// </summary>
        public string Path { get; set; }

        public int DurationSeconds { get; set; }

        public MediaItemType Type { get; set; }

        public string LinkedToPath { get; set; }

        public DateTime WhenCreatedLocalTime { get; set; }
           
        public MediaType MediaType { get; set; }

        public MediaSubType MediaSubType { get; set; }

        public string UploadId { get; set; }

        public DateTime MetaUploadDate { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public string MD5 { get; set; }

        public GeoLocation CaptureLocation { get; set; }

        public DateTime DataUploadDate { get; set; }

        public bool IsImportedMedia { get; set; }
    }
}
