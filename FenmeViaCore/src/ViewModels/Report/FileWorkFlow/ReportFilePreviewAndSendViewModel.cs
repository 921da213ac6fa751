/*
 * Preview-and-send screen for the file-report workflow. It reads the shared ReportFile through
 * ReportFileSendService to fill the preview text and supplies the evidence type list. It also
 * plugs the service's send and cancel calls into the base class's upload flow. A successful send
 * clears the selected media before the base class is told the outcome.
 */
namespace FenmeVia.Core.ViewModels.Report.FileWorkFlow
{
    using System;

    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;

    using FenmeVia.Core.Interfaces;

    public class ReportFilePreviewAndSendViewModel : BasePreviewAndSendViewModel
    {
        private string _sendToText;
        private string _subjectText;
        private string _latitudeText;
        private string _longitudeText;


        #region Constructor

        public ReportFilePreviewAndSendViewModel()
        {
            // Fields are filled once, at construction, from the ReportFile as it stands at that
            // moment.
            this.UpdateFields();
        }

        #endregion

        protected override string GetEvidentType()
        {
            // Returns an empty string when the service or its ReportFile is missing, whereas the
            // helper returns "None" for an empty evidence list.
            if (this.ReportFileSendService != null && this.ReportFileSendService.ReportFile != null)
            {
                return this.GetEvidenceTypeDescription(this.ReportFileSendService.ReportFile.EvidenceMediaItems);
            }

            return string.Empty;
        }

        #region Public properties

        public string SendToText
        {
            get
            {
                return _sendToText;
            }
            set
            {
                _sendToText = value;
                RaisePropertyChanged(() => SendToText);
            }
        }

        public string SubjectText
        {
            get
            {
                return _subjectText;
            }
            set
            {
                _subjectText = value;
                RaisePropertyChanged(() => SubjectText);
            }
        }
        public string LatitudeText
        {
            get
            {
                return _latitudeText;
            }
            set
            {
                _latitudeText = value;
                RaisePropertyChanged(() => LatitudeText);
            }
        }

        public string LongitudeText
        {
            get
            {
                return _longitudeText;
            }
            set
            {
                _longitudeText = value;
                RaisePropertyChanged(() => LongitudeText);
            }
        }

        #endregion

        protected override void DoSendUploadImpl()
        {
            // ReportSentResult is the completion callback; by the time this runs, the base class
            // has already set WaitingForResponse.
            this.ReportFileSendService.SendReport(this.ReportSentResult);
        }

        private void ReportSentResult(bool result)
        {
            if (result)
            {
                // Clears the selection only on success, so after a failure the same items remain
                // selected.
                Mvx.Resolve<IMediaSelectedItemsRepository>().Clear();
                Trace.Info("Report sent! Clearing selected items");
            }
            // The same description is passed on success and on failure; the base class forwards it
            // in ReportSentEventArgs either way.
            this.OnReportSent(result, "Notification has been sent to your email. You can access your report at reportportal.example");
        }

        protected override void DoCancelUploadImpl()
        {
            // Cancels through the service; OnCancelUpload has already cleared the pending flag, so
            // a result delivered afterwards is ignored by OnReportSent.
            this.ReportFileSendService.CancelSendreport();
            Trace.Info("Report cancelled!");
        }

        public override void UpdateFields()
        {
            // Any exception while reading ReportFile, such as one caused by a null ReportFile or
            // Report_Subject, is logged and stops the remaining assignments; fields set before the
            // failure keep their new values.
            try
            {
                base.UpdateFields();

                SendToText = string.Format("{0}", ReportFileSendService.ReportFile.Report_Dest_Email);
                SubjectText = string.Format("Subject: {0}", ReportFileSendService.ReportFile.Report_Subject.Trim());
                BriefSummaryText = string.Format("Brief Summary: {0}", ReportFileSendService.ReportFile.Report_Outline);

                // PhoneNumberText is left unchanged when SMS is not included.
                if (ReportFileSendService.ReportFile.IncludeSms)
                {
                    PhoneNumberText = string.Format("Phone Number: {0}", ApplicationSettings.PhoneNumber);
                }

                // The "f" format gives the full date with a short time, in the current culture.
                DateAndTimeText = string.Format("Date & Time: {0}", ReportFileSendService.ReportFile.TimeAndDateOfIncident.ToString("f"));
            }
            catch (Exception ex)
            {
                Trace.Error("ReportFilePreviewAndSendViewModel  Error:{0}", ex.Message);
            }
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
