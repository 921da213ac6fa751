/*
 * Builds the metadata request sent for a media upload job. Photos have their pixel sizes read
 * through IExifExtractor, and every other type has its duration read through
 * IMetadataExtractorService. A failure in either is swallowed, and the fields keep their
 * empty-string defaults. The device model comes from Android's Build.Model, the capture position
 * from the media item, and the upload position from the location service's last known fix at the
 * time Map runs.
 */
using System;
using System.Globalization;
using FenmeVia.Core.UploadManager.Models;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.Helpers;
using FenmeVia.Core.Interfaces;
using Java.IO;
using Cirrious.CrossCore;
using FenmeVia.Core.Models;
using FenmeVia.Core.Services;

namespace FenmeVia.Core.Mappers
{
    public class MapMediaUploadJobToMediaMetaInformationUploadRequest
    {
        public MediaMetaInformationUploadRequest Map(MediaUploadJob mediaUploadJob, string uniqueId, string userId)
        {
            var mediaRequest = new MediaMetaInformationUploadRequest();
            var deviceType = Android.OS.Build.Model;
            // These empty defaults keep the fields non-null when extraction is skipped or throws.
            var pixelXSize = string.Empty;
            var pixelYSize = string.Empty;
            var duration = string.Empty;
            var recordDate = string.Empty;

            var filename = mediaUploadJob.MediaItem.Path;

            // Pixel sizes are filled only for photos, and duration only for the other types.
            if (mediaUploadJob.MediaItem.Type == MediaItemType.PhotoReport)
            {
                    var exifExtractor = Mvx.Resolve<IExifExtractor>();
    

                try
                {

                    var exif = exifExtractor.GetExifItems(filename);

                    exif.TryGetValue(ExifItemType.PixelXSize, out pixelXSize);
                    exif.TryGetValue(ExifItemType.PixelYSize, out pixelYSize);
                    exif.TryGetValue(ExifItemType.RecordDate, out recordDate);
                }
                    catch{
                }
            }
            else
            {
                try
                {
                        var metaDataTagExtract =
                            Mvx.Resolve<IMetadataExtractorService>();

                    var exif = metaDataTagExtract.GetMetadata(filename);
                    exif.TryGetValue(ExifItemType.RecordDuration, out duration);
                    exif.TryGetValue(ExifItemType.RecordDate, out recordDate);
                }
                    catch{
                }
            }
            // Set only for imported media; otherwise the field is left unset.
            if(mediaUploadJob.MediaItem.IsImportedMedia)
            {
                mediaRequest.IsImportedMedia = "true";
            }
          
            mediaRequest.Filename = filename;
            mediaRequest.Device_Type = deviceType;
            mediaRequest.Pixel_X_Size = pixelXSize;
            mediaRequest.Pixel_Y_Size = pixelYSize;
            mediaRequest.Unique_Id = uniqueId;
            mediaRequest.User_Id = userId;
            // Sent as the sub type's numeric value in decimal text, so a member with value 2
            // becomes "2".
            mediaRequest.Media_Sub_Type = ((int)mediaUploadJob.MediaItem.MediaSubType).ToString();
            // The server type code is sent as text: a VideoReport becomes "2", and a Commentary,
            // which has no code, becomes "0".
            mediaRequest.Media_Type = MapMediaItemTypeTo_Media_Type(mediaUploadJob.MediaItem.Type).ToString();
            mediaRequest.Item_CRC = "1234";
            mediaRequest.Record_Duration = duration;
            // Formatted by ServerHelper from the item's local creation time.
            mediaRequest.Record_Date = ServerHelper.ServerDate(mediaUploadJob.MediaItem.WhenCreatedLocalTime);

            var captureLocation = mediaUploadJob.MediaItem.CaptureLocation;
            if (captureLocation != null)
            {
                mediaRequest.Media_Location_Lat = captureLocation.Latitude.ToString(CultureInfo.InvariantCulture);
                mediaRequest.Media_Location_Lng = captureLocation.Longitude.ToString(CultureInfo.InvariantCulture);
            }

            // This is the position at upload time, separate from the capture position above; the
            // fields are left unset when the service has no fix.
            var currentLocation = Mvx.Resolve<ILocationService>().BestLastRecentLocation;
            if (currentLocation != null)
            {
                mediaRequest.Media_Location_Upload_Lat = currentLocation.Latitude.ToString(CultureInfo.InvariantCulture);
                mediaRequest.Media_Location_Upload_Lng = currentLocation.Longitude.ToString(CultureInfo.InvariantCulture);
            }

            return mediaRequest;
        }

        /// <summary>
        /// Maps media item types to the server's numeric codes; types without a code, such as
        /// Commentary, give 0.
        /// </summary>
        private int MapMediaItemTypeTo_Media_Type(MediaItemType type)
        {
            switch (type)
            {
                case MediaItemType.PhotoReport :
                    return 1;
                case  MediaItemType.VideoReport :
                    return 2;
                case  MediaItemType.AudioReport :
                    return 3;
                case  MediaItemType.VideoStatement :
                    return 6;
                case MediaItemType.CrimeStatement :
                    return 8;
                default:
                    return 0;
            }
        }
    }
}
