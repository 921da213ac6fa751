/*
 * Metadata request body with string fields filled by
 * MapMediaUploadJobToMediaMetaInformationUploadRequest.Map. That mapper does not set
 * MediaItemType, Media_Relates_To or ExifItems, so from that path they keep their default values.
 */
using System.Collections.Generic;
using FenmeVia.Core.Models;


namespace FenmeVia.Core.Server.RequestModels
{
    public class MediaMetaInformationUploadRequest
    {
        public MediaItemType MediaItemType { get; set; }

        public string User_Id { get; set; }

        public string Unique_Id { get; set; }
      
        public string Device_Type { get; set; }

        public string Media_Sub_Type { get; set; }

        /// <summary>
        /// Numeric type code as text, for example "1" for a photo and "0" for a type without a
        /// code.
        /// </summary>
        public string Media_Type { get; set; }   

        public string Media_Relates_To { get; set; }

        public string Pixel_X_Size {get;set;} // Exif  

        public string Pixel_Y_Size {get;set;} // Exif

        public string Record_Date { get; set; }

        public string Filename {get;set;} 

        public string Record_Duration {get;set;}


        public string Media_Location_Lat { get; set; }

        public string Media_Location_Lng { get; set; }

        public string Media_Location_Upload_Lat { get; set; }

        public string Media_Location_Upload_Lng { get; set; }

        public string Item_CRC { get; set; }

        /// <summary>
        /// "true" for imported media; otherwise left null by the mapper.
        /// </summary>
        public string IsImportedMedia { get; set; }

        public IEnumerable<string> ExifItems { get; set; }
    }
}
