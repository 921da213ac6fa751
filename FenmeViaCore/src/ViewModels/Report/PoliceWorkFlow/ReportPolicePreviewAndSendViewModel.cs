/*
 * Shows a read-only summary of the police report held by the shared IReportPoliceSendService, and
 * sends or cancels that report. The constructor calls UpdateFields, which copies the stored
 * ReportPolice into labelled text and flag properties for binding. DoSendUploadImpl and
 * DoCancelUploadImpl hand sending and cancelling to the service. The service reports back through
 * ReportSentResult, which clears the selected media on success and passes the outcome to
 * OnReportSent. The report must already be stored on the service, which ReportPoliceViewModel does
 * in its location step.
 */
using System;
using FenmeVia.Core.Models.Reporting;
using FenmeVia.Core.Server;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Server.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.ViewModels.Help;

namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    public class ReportPolicePreviewAndSendViewModel : BasePreviewAndSendViewModel
    {
        public ReportPolicePreviewAndSendViewModel()
        {
            UpdateFields();
        }

        /// <summary>
        /// Returns the evidence description for the stored report's media items. When the service
        /// or the report is absent it returns an empty string instead, so the preview never fails
        /// here.
        /// </summary>
        protected override string GetEvidentType()
        {
            if (ReportPoliceSendService != null && ReportPoliceSendService.ReportPolice != null)
            {
                return GetEvidenceTypeDescription(ReportPoliceSendService.ReportPolice.EvidenceMediaItems);

            }
            return string.Empty;
        }

        private string _victimOrWitnessText;
        public string VictimOrWitnessText
        {
            get { return _victimOrWitnessText; }
            set
            {
                _victimOrWitnessText = value;
                RaisePropertyChanged(() => VictimOrWitnessText);
            }
        }


        private string _crimeTypeText;
        public string CrimeTypeText
        {
            get { return _crimeTypeText; }
            set
            {
                _crimeTypeText = value;
                RaisePropertyChanged(() => CrimeTypeText);
            }
        }


        private string _hateTypeText;
        public string HateTypeText
        {
            get { return _hateTypeText; }
            set
            {
                _hateTypeText = value;
                RaisePropertyChanged(() => HateTypeText);
            }
        }

        /// <summary>
        /// Set from the report's HateType in UpdateFields: true for any value except None.
        /// </summary>
        private bool _haveHateCrime;
        public bool HaveHateCrime
        {
            get { return _haveHateCrime; }
            set
            {
                _haveHateCrime = value;
                RaisePropertyChanged(() => HaveHateCrime);
            }
        }

        private string _repeatVictimText;
        public string RepeatVictimText
        {
            get { return _repeatVictimText; }
            set
            {
                _repeatVictimText = value;
                RaisePropertyChanged(() => RepeatVictimText);
            }
        }

        private bool _amRepeatVictim;
        public bool AmRepeatVictim
        {
            get { return _amRepeatVictim; }
            set
            {
                _amRepeatVictim = value;
                RaisePropertyChanged(() => AmRepeatVictim);
            }
        }

        private string _haveDisabilityText;
        public string HaveDisabilityText
        {
            get { return _haveDisabilityText; }
            set
            {
                _haveDisabilityText = value;
                RaisePropertyChanged(() => HaveDisabilityText);
            }
        }

        private bool _haveDisability;
        public bool HaveDisability
        {
            get { return _haveDisability; }
            set
            {
                _haveDisability = value;
                RaisePropertyChanged(() => HaveDisability);
            }
        }

        private bool _under18;
        public bool Under18
        {
            get { return _under18; }
            set
            {
                _under18 = value;
                RaisePropertyChanged(() => Under18);
            }
        }

        private string _under18Text;
        public string Under18Text
        {
            get { return _under18Text; }
            set
            {
                _under18Text = value;
                RaisePropertyChanged(() => Under18Text);
            }
        }

        /// <summary>
        /// ReportSentResult is passed as the callback, so the outcome arrives there rather than as
        /// a return value.
        /// </summary>
        protected override void DoSendUploadImpl()
        {
            ReportPoliceSendService.SendReport(ReportSentResult);
        }

        /// <summary>
        /// On success the selected media are cleared so the next report starts with no evidence
        /// chosen; on failure they stay selected for another attempt. OnReportSent runs in both
        /// cases with the result flag.
        /// </summary>
        private void ReportSentResult(bool result)
        {
            Mvx.Trace("ReportSentResult - WaitingForResponse == {0}, result == {1}", WaitingForResponse, result);

            if (result)
            {
                Mvx.Resolve<IMediaSelectedItemsRepository>().Clear();
                Trace.Info("Report sent! Clearing selected items");
            }

            OnReportSent(result, "Notification has been sent to your email. You can access your report at reports.example");
        }

        protected override void DoCancelUploadImpl()
        {
            ReportPoliceSendService.CancelSendreport();
            Trace.Info("Report cancelled!");
        }

        protected IServerHttpApiService ServerHttpApiService
        {
            get { return Mvx.Resolve<IServerHttpApiService>(); }
        }

        /// <summary>
        /// Rebuilds every summary property from ReportPoliceSendService.ReportPolice after
        /// base.UpdateFields has filled the shared ones. Any exception, such as from a null report,
        /// is logged and swallowed. Properties set before the failure keep their new values, and
        /// the rest keep their old ones.
        /// </summary>
        public override void UpdateFields()
        {
            try
            {
                base.UpdateFields();

                var reportPolice = ReportPoliceSendService.ReportPolice;
                // Enum values are shown through GetDescriptionFromEnumValue, each prefixed with
                // its label, for example "Crime: " followed by the crime type's description.
                VictimOrWitnessText = string.Format("I am a: {0}", reportPolice.VictimOrWitness.GetDescriptionFromEnumValue());
                CrimeTypeText = string.Format("Crime: {0}", reportPolice.CrimeType.GetDescriptionFromEnumValue());
                HateTypeText = string.Format("Hate: {0}", reportPolice.HateType.GetDescriptionFromEnumValue());
                HaveHateCrime = (reportPolice.HateType != HateTypeEnum.None);

                AmRepeatVictim = reportPolice.RepeatVictim;
                // Each optional statement becomes an empty string when its flag is false, so the
                // text is blank for unset flags.
                RepeatVictimText = (AmRepeatVictim) ? "I am a repeat victim." : "";
                HaveDisability = reportPolice.HaveDisability;
                HaveDisabilityText = (HaveDisability) ? "I have a disability." : "";
                Under18 = reportPolice.Under18;
                Under18Text = (Under18) ? "I am under 18." : "";

                BriefSummaryText = string.Format("Brief Summary: {0}",reportPolice.Report_Outline);

                // PhoneNumberText is only written when the report includes SMS; otherwise it keeps
                // whatever value the base class or an earlier call left.
                if (reportPolice.IncludeSms)
                {
                    PhoneNumberText = string.Format("Phone Number: {0}", ApplicationSettings.PhoneNumber);
                }
                // The "f" format gives the long date with a short time in the current culture.
                DateAndTimeText = string.Format("Date & Time: {0}", reportPolice.TimeAndDateOfIncident.ToString("f"));
            }
            catch (Exception e)
            {
                Trace.Error("ReportPolicePreviewAndSendViewModel  Error:{0}",e.Message);
            }
        }

        /// <summary>
        /// Chooses the hate help page when the stored report is of type HateSupport. Otherwise it
        /// chooses the police help page, including when no report is stored.
        /// </summary>
        public IMvxCommand HelpCommand { get { return new MvxCommand(() =>
        {
            if (ReportPoliceSendService.ReportPolice != null && ReportPoliceSendService.ReportPolice.PoliceReportType == PoliceReportType.HateSupport)
                {
                    ShowViewModel<GeneralHelpViewModel>(new { helpKey = "ReportHateHelpViewModel" });
                }
                else
                {
                    ShowViewModel<GeneralHelpViewModel>(new { helpKey = "ReportPoliceHelpViewModel" });
                }
        }
        ); } }


    }
}
