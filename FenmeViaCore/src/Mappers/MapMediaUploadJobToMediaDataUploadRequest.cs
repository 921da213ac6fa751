/*
 * Builds the request for uploading a media file from an upload job. Meta_Id comes from the job's
 * UploadId rather than the item's, and the file path, creation time and capture position come from
 * the job's media item.
 */
using System.Globalization;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.UploadManager.Models;
using FenmeVia.Core.Server.Helpers;

namespace FenmeVia.Core.Mappers
{
    public class MapMediaUploadJobToMediaDataUploadRequest
    {
        public static MediaDataUploadRequest Map(MediaUploadJob mediaUploadJob, string uniqueId, string userId)
        {
            // Record_Date is the ServerHelper round-trip text; both coordinates use invariant
            // culture and stay null when CaptureLocation is null.
            var request = new MediaDataUploadRequest
                {
                    Meta_Id = mediaUploadJob.UploadId,
                    Unique_Id = uniqueId,
                    User_Id = userId,
                    File = mediaUploadJob.MediaItem.Path,
                    Record_Date = ServerHelper.ServerDate(mediaUploadJob.MediaItem.WhenCreatedLocalTime),
                    Media_Location_Lat = mediaUploadJob.MediaItem.CaptureLocation != null ? mediaUploadJob.MediaItem.CaptureLocation.Latitude.ToString(CultureInfo.InvariantCulture) : null,
                    Media_Location_Lng = mediaUploadJob.MediaItem.CaptureLocation != null ? mediaUploadJob.MediaItem.CaptureLocation.Longitude.ToString(CultureInfo.InvariantCulture) : null,
                };

            return request;
        }
    }
}
