/*
 * Police report request body in which every field is a string. Enum and flag values from
 * ReportPolice must be turned into text first; Report_Victim and Report_CrimeType come from
 * ReportPolice as integers.
 */
using FenmeVia.Core.Server.Enums;

namespace FenmeVia.Core.Server.RequestModels
{
    public class  ReportToPoliceRequest :  BaseReportRequest
    {
        public string User_Id { get; set; }

        public string Unique_Id { get; set; }

        public string Report_Victim {get;set;} // VictimOrWitnessEnum
        public string Report_CrimeType {get;set;} // CrimeTypeEnum
        public string Report_Time {get;set;}
        public string Report_Location {get;set;}
        public string Report_Evidence {get;set;}
        public string Report_Outline{get;set;}
        public string Report_Inc_Name {get;set;}
        public string Report_Inc_Sms {get;set;}

        public string Support_Only {get;set;}
        public string Vulnerable {get;set;}
        public string Disabled {get;set;}
        public string Under18 {get;set;}

        /// <summary>
        /// ReportPolice has no computed integer property for these, unlike victim and crime type.
        /// </summary>
        public string Hate_Type {get;set;} // HateTypeEnum
        public string Police_Area {get;set;} // PoliceAreaEnum
        public string Where_You_Live { get; set; }
    }
}
