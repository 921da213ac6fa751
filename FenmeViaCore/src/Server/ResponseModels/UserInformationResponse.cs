/*
 * Holds the account reply from the user id endpoint as strings; ForgottenPassword also
 * deserializes its reply into this type.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace FenmeVia.Core.Server.ResponseModels
{
    [DataContract(Name="return")]
    public class UserInformationResponse
    {
        [XmlElement(ElementName = "user_id")]
        public string User_Id { get; set; }

        [XmlElement("user_new")]
        public string User_New { get; set; }

        [XmlAttribute(AttributeName="user_new/value")]
        public string value { get; set; }

        /// <summary>
        /// These four members take their wire names from DataMember rather than XmlElement, so a
        /// serializer uses these names only if it reads data contract attributes.
        /// </summary>
        [DataMember(Name="error")]
        public string Error { get; set; }

        [DataMember(Name="unique_id")]
        public string Unique_Id { get; set; }

        [DataMember(Name="phone_ok")]
        public string Phone_Ok { get; set; }

        [DataMember(Name="name")]
        public string User_Name { get; set; }
    }
}
