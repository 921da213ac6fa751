using FenmeVia.Core.Enums;

namespace FenmeVia.Core.Models.Reporting
{
    public class ReportFile : BaseReport
    {
        public ReportFile()
        {
        }

        public string Report_Subject { get; set; }

        public string EmailAddress { get; set; }

        public ReportEmailDestination ReportEmailDestination { get; set; }

        /// <summary>
        /// The FenmeVia destination gives fixed text, and a private destination inserts
        /// EmailAddress into its format. Any other destination gives an empty string.
        /// </summary>
        public string Report_Dest_Email
        {
            get
            {
                if (ReportEmailDestination == ReportEmailDestination.FenmeVia)
                {
                    return Constants.ReportEmailFenmeViaText;
                }

                if (ReportEmailDestination == ReportEmailDestination.PrivateEmailAddress)
                {
                    return string.Format(Constants.ReportEmailPrivateEmailAddress, EmailAddress);
                }

                return string.Empty;
            }
        }
    }
}
