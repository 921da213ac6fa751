/*
 * Incident description step of the police-report workflow. The constructor turns on inclusion of
 * the mobile number and clears the three victim flags. PreviewIncidentCommand validates, copies
 * the description, incident time, SMS choice and flags into the ReportPolice held by
 * ReportPoliceSendService, and then opens the police preview screen. HelpCommand chooses the help
 * page from the report type already stored on ReportPolice.
 */
namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    using Cirrious.MvvmCross.ViewModels;

    using FenmeVia.Core.Enums;
    using FenmeVia.Core.ViewModels.Describe;

    public class ReportPoliceDescribeIncidentViewModel : BaseDescribeViewModel
    {
        #region Private data members

        private bool _repeatVictim;
        private bool _haveDisability;
        private bool _under18;

        #endregion

        #region Constructor

        public ReportPoliceDescribeIncidentViewModel()
        {
            _validationFailError = "Please give some details about the incident";

            // Defaults to including the mobile number, whereas the file-report describe
            // constructor does not set it.
            this.IncludeMobileNumber = true;
            // Assigning through the properties, rather than relying on the fields' default of
            // false, raises change notifications so bound controls start unchecked.
            this.RepeatVictim = false;
            this.HaveDisability = false;
            this.Under18 = false;
        }

        #endregion
        #region Public properties

        public bool RepeatVictim
        {
            get
            {
                return _repeatVictim;
            }
            set
            {
                _repeatVictim = value;
                RaisePropertyChanged(() => RepeatVictim);
            }
        }

        public bool HaveDisability
        {
            get
            {
                return _haveDisability;
            }
            set
            {
                _haveDisability = value;
                RaisePropertyChanged(() => HaveDisability);
            }
        }

        public bool Under18
        {
            get
            {
                return _under18;
            }
            set
            {
                _under18 = value;
                RaisePropertyChanged(() => Under18);
            }
        }

        #endregion

        #region Commands

        public IMvxCommand PreviewIncidentCommand
        {
            get { return new MvxCommand(this.DoReportPolicePreviewAndSend); }
        }

        private void DoReportPolicePreviewAndSend()
        {
            // On failure ReportPolice is left untouched and no navigation happens.
            if (!Validate())
            {
                return;
            }

            // Only these six fields are written; other values already on ReportPolice, such as
            // PoliceReportType, are kept.
            ReportPoliceSendService.ReportPolice.IncludeSms = IncludeMobileNumber;
            ReportPoliceSendService.ReportPolice.Report_Outline = IncidentDescription;
            ReportPoliceSendService.ReportPolice.TimeAndDateOfIncident = TimeAndDateOfIncident;
            ReportPoliceSendService.ReportPolice.RepeatVictim = RepeatVictim;
            ReportPoliceSendService.ReportPolice.HaveDisability = HaveDisability;
            ReportPoliceSendService.ReportPolice.Under18 = Under18;
            this.ShowViewModel<ReportPolicePreviewAndSendViewModel>();
        }

        public IMvxCommand HelpCommand
        {
            get
            {
                return
                    new MvxCommand(
                        () =>
                            {
                                // A null ReportPolice, or any type other than HateSupport, falls
                                // back to the general police help page.
                                if (ReportPoliceSendService.ReportPolice != null &&
                                    ReportPoliceSendService.ReportPolice.PoliceReportType ==
                                    PoliceReportType.HateSupport)
                                {
                                    ShowGeneralHelp("ReportHateHelpViewModel");
                                }
                                else
                                {
                                    ShowGeneralHelp("ReportPoliceHelpViewModel");
                                }
                            });
            }
        }
        #endregion

    }
}
