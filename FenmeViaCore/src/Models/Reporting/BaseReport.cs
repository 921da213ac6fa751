/*
 * Holds the fields common to all reports and turns typed values into the strings the request
 * properties carry: the SMS flag as "0" or "1", the evidence as joined upload ids, and the
 * location as "lat,lng".
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using FenmeVia.Core.Models;
using System.Linq;

namespace FenmeVia.Core.Models.Reporting
{
    public class BaseReport
    {
        public BaseReport()
        {
            // Starts with an empty list so Report_Evidence can join it without a null check.
            EvidenceMediaItems = new List<MediaItem>();
        }

        public List<MediaItem> EvidenceMediaItems { get; set; }

        public GeoLocation GeoLocation { get; set;}

        public DateTime TimeAndDateOfIncident { get; set;}

        public bool IncludeSms { get; set;}

        public string User_Id { get; set;}

        public string Unique_Id { get; set;}

        public string Report_Time { get; set; }

        public string Report_Outline{ get; set; }

        public string Report_Inc_Name { get; set;}

        public string Report_Inc_Sms {
            get
            {
                if (IncludeSms == false)
                {
                    return "0";
                }

                return "1";
            }
        }

        public string Report_Evidence {
            get { 
                // Joins the UploadIds with commas in list order: two items with ids a1 and b2 give
                // "a1,b2", and an empty list gives an empty string.
                var evidence = string.Join(",",EvidenceMediaItems.Select(x=>x.UploadId));
                Trace.Info("Evidence Ids :{0}",evidence);

                return evidence;
            }
        }

        public string Report_Location{
                get{
                    // Uses the same invariant "lat,lng" form as GeoHelper.ConvertToString; no
                    // location gives an empty string.
                    if (GeoLocation != null) {
                        return string.Format ("{0},{1}", GeoLocation.Latitude.ToString (CultureInfo.InvariantCulture), GeoLocation.Longitude.ToString (CultureInfo.InvariantCulture));
                    }
                    return string.Empty;
                }
            }
    }

}
