/*
 * Request body for a report sent to a chosen email destination. Every field is a string, and the
 * names match the computed Report_ properties of ReportFile and BaseReport.
 */
using FenmeVia.Core.Server.Enums;

namespace FenmeVia.Core.Server.RequestModels
{
    public class ReportToOtherRequest : BaseReportRequest
    {
        public string User_Id { get; set; }

        public string Unique_Id { get; set; }

        public string Report_Dest_Email {get;set;}
        public string Report_Subject {get;set;}
        public string Report_Time {get;set;}
        public string Report_Location {get;set;}
        public string Report_Outline{get;set;}
        public string Report_Inc_Name {get;set;}
        public string Report_Inc_Sms {get;set;}
        public string Report_Evidence {
            get;
            set; 
        }
    }
}
