/*
 * Incident description step of the file-report workflow. It preloads the stored phone number and
 * the current time. On preview it validates the input, then copies the description, the SMS choice
 * and the incident time into the shared ReportFile before opening the preview screen. Help opens
 * the file-report help page.
 */
namespace FenmeVia.Core.ViewModels.Report.FileWorkFlow
{
    using Cirrious.CrossCore.Platform;
    using Cirrious.MvvmCross.ViewModels;

    using FenmeVia.Core.ViewModels;
    using FenmeVia.Core.ViewModels.Describe;

    public class ReportFileDescribeIncidentViewModel : BaseDescribeViewModel
    {
        public ReportFileDescribeIncidentViewModel()
        {
            this.PhoneNumber = ApplicationSettings.PhoneNumber;
            // Local time at construction, used as the incident time unless it is changed before
            // preview.
            this.TimeAndDateOfIncident = System.DateTime.Now;

            // Sets the base class's _validationFailError text for this screen.
            _validationFailError = "Please give some detais about the incident.";
        }

        public IMvxCommand PreviewIncidentCommand
        {
            get { return new MvxCommand(this.DoReportFilePreviewAndSend); }
        }

        private void DoReportFilePreviewAndSend()
        {
            // On failure nothing is copied into ReportFile and no navigation happens.
            if (!Validate())
            {
                return;
            }

            MvxTrace.Trace("DoReportFilePreviewAndSend IncludeMobileNumber: {0}", IncludeMobileNumber);

            // Writes into the ReportFile held by ReportFileSendService, which
            // ReportFilePreviewAndSendViewModel later reads to build its preview.
            ReportFileSendService.ReportFile.IncludeSms = IncludeMobileNumber;
            ReportFileSendService.ReportFile.Report_Outline = IncidentDescription;
            ReportFileSendService.ReportFile.TimeAndDateOfIncident = TimeAndDateOfIncident;
            this.ShowViewModel<ReportFilePreviewAndSendViewModel>();
        }

        public IMvxCommand HelpCommand
        {
            get
            {
                return
                    new MvxCommand(
                        () => ShowGeneralHelp("ReportFileHelpViewModel"));
            }
        }
    }
}
