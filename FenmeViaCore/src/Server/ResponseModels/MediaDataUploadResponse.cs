/*
 * Holds the reply to the media data upload call as strings: success, the stored file's id and
 * error text, each under a lower-case XML element name.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace FenmeVia.Core.Server.ResponseModels
{
    [DataContract(Name="return")]
    public class MediaDataUploadResponse
    {
        [XmlElement(ElementName = "success")]
        public string Success { get; set; }

        [XmlElement(ElementName = "file_id")]
        public string File_Id { get; set; }

        [XmlElement(ElementName = "error")]
        public string Error { get; set; }
    }
}
