/*
 * Holds the reply to the media metadata upload call as strings: success, an upload id and error
 * text, each bound to a lower-case XML element name.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace FenmeVia.Core.Server.ResponseModels
{
    [DataContract(Name="return")]
    public class MediaMetaInformationUploadResponse
    {
        [XmlElement(ElementName = "success")]
        public string Success { get; set; }

        [XmlElement(ElementName = "upload_id")]
        public string Upload_Id { get; set; }

        [XmlElement(ElementName = "error")]
        public string Error { get; set; }
    }
}
