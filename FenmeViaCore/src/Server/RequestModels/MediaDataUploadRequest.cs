/*
 * Request body for uploading a media file. Every value is a string, filled by
 * MapMediaUploadJobToMediaDataUploadRequest, and the coordinates are null when unknown.
 */
namespace FenmeVia.Core.Server.RequestModels
{
    public class MediaDataUploadRequest
    {
        public string Meta_Id { get; set; }

        public string User_Id { get; set; }

        public string Unique_Id { get; set; }

        public string File { get; set; }

        public string Record_Date { get; set; }

        public string Media_Location_Lat { get; set; }

        public string Media_Location_Lng { get; set; }
    }
}
