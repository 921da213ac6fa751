/*
 * Data-contract model for a user-information reply whose root is named "return". Each property
 * maps to a lower-case serialised member name such as "name" or "report_email", so the names on
 * the wire differ from the C# property names.
 */
using System.Runtime.Serialization;


namespace FenmeVia.Core.Server.ResponseModels
{
    [DataContract(Name = "return")]
    public class GetUserInformationResponse
    {
        [DataMember(Name = "name")]
        public string User_Name { get; set; }

        [DataMember(Name = "email")]
        public string Email { get; set; }

        [DataMember(Name = "phone")]
        public string Phone { get; set; }

        [DataMember(Name = "report_name")]
        public string ReportName { get; set; }

        [DataMember(Name = "report_email")]
        public string ReportEmail { get; set; }
    }
}
