/*
 * Holds the reply to sending a police report: success, error text and the new report's id, all
 * kept as strings under their XML element names.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace FenmeVia.Core.Server.ResponseModels
{
    [DataContract(Name = "return")]
    public class ReportToPoliceResponse
    {
        [XmlElement(ElementName = "success")]
        public string Success { get; set; }
        
        [XmlElement(ElementName = "error")]
        public string Error { get; set; }

        [XmlElement(ElementName = "report_id")]
        public string ReportId { get; set; }
    }
}
