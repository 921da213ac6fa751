/*
 * First step of the file-report workflow, where the user enters a subject and picks a destination:
 * SendToEvidenceOrg or a private email address. The setters keep the two destination flags
 * opposite to each other once either is assigned. LocationCommand validates, creates a new
 * ReportFile on ReportFileSendService with the subject, the destination and the selected media
 * items, and then passes control to the map screen through IMapCoordinatorService. HelpCommand and
 * SelectMediaCommand only navigate.
 */
namespace FenmeVia.Core.ViewModels.Report.FileWorkFlow
{
    using System.Linq;

    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;

    using FenmeVia.Core.Enums;
    using FenmeVia.Core.Interfaces;
    using FenmeVia.Core.Models;
    using FenmeVia.Core.Models.Reporting;
    using FenmeVia.Core.Server.Enums;
    using FenmeVia.Core.ViewModels.Media;

    public class ReportFileViewModel : BaseReportViewModel
    {
        private string _subject;
        private string _emailAddress;
        private bool _sendToEvidenceOrg;
        private bool _sendToEmailAddress;

        #region Constructor

        public ReportFileViewModel()
        {
            
        }
        #endregion
        #region Public properties

        public string Subject
        {
            get { return _subject; }
            set
            {
                this._subject = value;
                this.RaisePropertyChanged(() => Subject);
            }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                this._emailAddress = value;
                this.RaisePropertyChanged(() => EmailAddress);
            }
        }

        public bool SendToEvidenceOrg
        {
            get
            {
                return this._sendToEvidenceOrg;
            }
            set
            {
                this._sendToEvidenceOrg = value;
                this.RaisePropertyChanged(() => SendToEvidenceOrg);

                // Keeps the destinations exclusive: when the new value equals SendToEmailAddress,
                // that flag is flipped. With SendToEmailAddress true, setting this to true makes
                // it false; with both false, setting this to false makes SendToEmailAddress true.
                // The nested setter then finds the two values different and stops.
                if (SendToEvidenceOrg == SendToEmailAddress)
                {
                    SendToEmailAddress = !SendToEvidenceOrg;
                }
            }
        }

        public bool SendToEmailAddress
        {
            get
            {
                return this._sendToEmailAddress;
            }
            set
            {
                this._sendToEmailAddress = value;
                this.RaisePropertyChanged(() => SendToEmailAddress);

                // Mirror of the rule in SendToEvidenceOrg; each assignment makes at most one
                // nested call to the other setter.
                if (SendToEvidenceOrg == SendToEmailAddress)
                {
                    SendToEvidenceOrg = !SendToEmailAddress;
                }
            }
        }

        #endregion
        #region Commands

        public IMvxCommand HelpCommand
        {
            get
            {
                return
                    new MvxCommand(
                        () => ShowGeneralHelp("ReportFileHelpViewModel"));
            }
        }

        public IMvxCommand SelectMediaCommand
        {
            get { return new MvxCommand(this.DoSelectMediaCommand); }
        }

        private void DoSelectMediaCommand()
        {
            this.ShowViewModel<SelectMediaViewModel>();
        }

        public IMvxCommand LocationCommand
        {
            get { return new MvxCommand(DoLocation); }
        }

        private void DoLocation()
        {
            if (!Validate())
            {
                return;
            }

            // Replaces any previous ReportFile. EmailAddress is blanked when sending to the
            // organisation, so a typed address is not carried along.
            ReportFileSendService.ReportFile = new ReportFile
            {
                Report_Subject = Subject,
                ReportEmailDestination = SendToEvidenceOrg ? ReportEmailDestination.FenmeVia : ReportEmailDestination.PrivateEmailAddress,
                EmailAddress = SendToEvidenceOrg ? string.Empty : EmailAddress
            };

            //Add all the evidence

            var mediaItems = MediaSelectedItemsRepository.GetAll().ToList();

            // Each selected entry is looked up again by path, and the stored media item returned
            // by MediaItemRepository is added rather than the selection entry itself.
            mediaItems.ForEach(m => ReportFileSendService.ReportFile.EvidenceMediaItems.Add(MediaItemRepository.GetByPath(m.Path)));

            // Hands over to the map screen, telling it that it was opened from the ReportFile
            // flow.
            Mvx.Resolve<IMapCoordinatorService>().DirectToMap(MapsCoordinatorLoadedFromType.ReportFile);
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Stops at the first failure, each with its own message: empty subject, no destination,
        /// missing address, then an invalid address. The last two checks apply only when
        /// SendToEmailAddress is true.
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(Subject))
            {
                ReportError("You must enter a subject.");
                return false;
            }

            // Reachable only while neither flag has been assigned since construction, because
            // after any assignment the setters leave the two flags different.
            if (!this.SendToEmailAddress && !this.SendToEvidenceOrg)
            {
                ReportError("Please select what you want to do with this report");
                return false;
            }

            if (SendToEmailAddress && string.IsNullOrEmpty(EmailAddress))
            {
                ReportError("You must provide an email address before sending the report.");
                return false;
            }

            if (SendToEmailAddress)
            {
                if (!ValidationService.ValidateEmail(EmailAddress))
                {
                    ReportError("Invalid email address.");
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Resolved from the IoC container on every access.
        /// </summary>
        protected IValidationService ValidationService
        {
            get { return Mvx.Resolve<IValidationService>(); }
        }
    }
}
