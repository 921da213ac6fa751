/*
 * Holds the preview-and-send screen state shared by the report workflows, along with the rules for
 * starting, finishing and cancelling an upload. SendCommand runs DoSendUpload, which checks
 * connectivity and the total size of the selected media and may ask for confirmation when not on
 * wifi. It then marks a send as pending and calls the subclass's DoSendUploadImpl. The subclass
 * reports completion through OnReportSent, and CancelUploadCommand goes through OnCancelUpload.
 * Both act only while WaitingForResponse is true, so whichever comes first ends the pending send
 * and the later one does nothing.
 */
namespace FenmeVia.Core.ViewModels.Report
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;

    using FenmeVia.Core.Helpers;
    using FenmeVia.Core.Interfaces;

    #endregion

    /// <summary>
    /// Payload of ReportSent, carrying the success flag and the description passed to OnReportSent.
    /// </summary>
    public class ReportSentEventArgs : EventArgs
    {
        #region Constructor

        public ReportSentEventArgs(bool success, string description)
        {
            this.Success = success;
            this.Description = description;
        }

        #endregion

        public bool Success
        {
            get; set;
        }

        public string Description
        {
            get; set;
        }
    }

    public abstract class BasePreviewAndSendViewModel : BaseFenmeViaViewModel
    {
        #region Public events

        /// <summary>
        /// Raised from OnReportSent, and only while a send is pending.
        /// </summary>
        public event EventHandler<ReportSentEventArgs> ReportSent;
        /// <summary>
        /// Raised from OnCancelUpload before DoCancelUploadImpl runs, and only while a send is
        /// pending.
        /// </summary>
        public event EventHandler CancelUpload;

        #endregion

        #region Private data members

        private string _senderText;
        private string _emailText;
        private string _typeOfEvidenceText;
        private string _briefSummaryText;
        private int _uploadProgress;
        private string _dateAndTimeText;
        private string _phoneNumberText;
        private bool _displayUploadCancel;
        private bool _displayUploadNormal;
        private bool _waitingForResponse;

        #endregion
        #region Public properties

        public string SenderText
        {
            get
            {
                return _senderText;
            }
            set
            {
                _senderText = value;
                RaisePropertyChanged(() => SenderText);
            }
        }

        public string EmailText
        {
            get
            {
                return _emailText;
            }
            set
            {
                _emailText = value;
                RaisePropertyChanged(() => EmailText);
            }
        }

        public string TypeOfEvidenceText
        {
            get
            {
                return _typeOfEvidenceText;
            }
            set
            {
                _typeOfEvidenceText = value;
                RaisePropertyChanged(() => TypeOfEvidenceText);
            }
        }

        public string BriefSummaryText
        {
            get
            {
                return _briefSummaryText;
            }
            set
            {
                _briefSummaryText = value;
                RaisePropertyChanged(() => BriefSummaryText);
            }
        }

        public int UploadProgress
        {
            get
            {
                return _uploadProgress;
            }
            set
            {
                _uploadProgress = value;
                RaisePropertyChanged(() => UploadProgress);
            }
        }

        public string DateAndTimeText
        {
            get
            {
                return _dateAndTimeText;
            }
            set
            {
                _dateAndTimeText = value;
                RaisePropertyChanged(() => DateAndTimeText);
            }
        }

        public string PhoneNumberText
        {
            get
            {
                return _phoneNumberText;
            }
            set
            {
                _phoneNumberText = value;
                RaisePropertyChanged(() => PhoneNumberText);
            }
        }

        public bool DisplayUploadCancel
        {
            get
            {
                return _displayUploadCancel;
            }
            set
            {
                _displayUploadCancel = value;
                RaisePropertyChanged(() => DisplayUploadCancel);
                // Keeps the cancel and normal displays opposite to each other; assigning
                // DisplayUploadNormal directly would bypass this pairing.
                DisplayUploadNormal = !_displayUploadCancel;
            }
        }

        public bool DisplayUploadNormal
        {
            get
            {
                return _displayUploadNormal;
            }
            set
            {
                _displayUploadNormal = value;
                RaisePropertyChanged(() => DisplayUploadNormal);
            }
        }

        /// <summary>
        /// True from the start of a send until OnReportSent or OnCancelUpload clears it; both of
        /// those methods use it as their guard.
        /// </summary>
        public bool WaitingForResponse
        {
            get
            {
                return _waitingForResponse;
            }
            set
            {
                _waitingForResponse = value;
                RaisePropertyChanged(() => WaitingForResponse);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read builds a new command bound to DoSendUpload.
        /// </summary>
        public IMvxCommand SendCommand
        {
            get { return new MvxCommand(this.DoSendUpload); }
        }

        #endregion

        #region Protected abstract functions

        /// <summary>
        /// Returns the text that UpdateFields places after "Types of evidence attached: ".
        /// </summary>
        protected abstract string GetEvidentType();
        /// <summary>
        /// Starts the actual send. Its result has to reach OnReportSent, otherwise
        /// WaitingForResponse stays true and the cancel display remains.
        /// </summary>
        protected abstract void DoSendUploadImpl();
        /// <summary>
        /// Called only after the pending flag has been cleared and CancelUpload has been raised.
        /// </summary>
        protected abstract void DoCancelUploadImpl();

        #endregion

        #region Private functions

        /// <summary>
        /// Callback for the off-wifi confirmation. A true answer starts the send with the same
        /// state changes as the direct path in DoSendUpload; a false answer changes nothing.
        /// </summary>
        private void HandleResult(bool res)
        {
            if(res)
            {
                Mvx.Trace("HandleResult - WaitingForResponse = true");
                WaitingForResponse = true;
                DisplayUploadCancel = true;
                this.DoSendUploadImpl();
            }
        }

        #endregion

        #region Protected functions

        /// <summary>
        /// Checks run in a fixed order: connectivity, then the hard size limit, then the
        /// mobile-data prompt. An oversize upload is therefore refused even on wifi and never
        /// reaches the prompt.
        /// </summary>
        protected void DoSendUpload()
        {
            if (!NetworkService.IsNetworkConnected())
            {
                ReportError("Please check your internet connection and try again.");
                return;
            }

            var totalMediaSize = Mvx.Resolve<IMediaSelectedItemsRepository>().GetTotalMediaSizeBytes();

            // Sizes are in bytes, and 200000000 is the 200MB ceiling. For example, 250000000 is
            // refused here; 50000000 off wifi goes to the confirmation; 50000000 on wifi, or
            // 20000000 on any connection, continues straight to the send.
            if (totalMediaSize > 200000000)
            {
                ReportError("Total size of attached media is over the 200MB limit - please select smaller files.");
                return;
            }
            else if (totalMediaSize > 30000000 && !NetworkService.IsWifiConnected())
            {
                // GetConfirmation hands the answer to HandleResult, and this method returns at
                // once; the send continues only if that answer is true.
                Mvx.Resolve<IMessageDisplay>().GetConfirmation("As you're not on wifi, sending this video may use up your data allowance. OK to proceed.", HandleResult);
                return;
            }

            Mvx.Trace("DoSendUpload - WaitingForResponse = true");
            // The flag is set before DoSendUploadImpl so that a result delivered straight away is
            // not dropped by the WaitingForResponse guard in OnReportSent.
            WaitingForResponse = true;
            DisplayUploadCancel = true;
            this.DoSendUploadImpl();
        }

        /// <summary>
        /// Builds a comma-separated list of distinct type descriptions in first-seen order. For
        /// example, items whose descriptions are A, B, A give "A, B", and an empty list gives
        /// "None".
        /// </summary>
        protected string GetEvidenceTypeDescription(List<Models.MediaItem> evidence)
        {
            var result = string.Empty;
            var typeDescriptions = new List<string>();
            
            foreach (var mediaItem in evidence)
            {
                var description = EnumHelper.MediaItemTypeToDescription(mediaItem.Type);

                // Duplicates are matched on the description text, so two types that map to the
                // same text appear only once.
                if (!typeDescriptions.Contains(description))
                {
                    typeDescriptions.Add(description);
                }
            }

            if (typeDescriptions.Any())
            {
                foreach (var typeDescription in typeDescriptions)
                {
                    // Adds the separator before every entry except the first.
                    if (result.Length > 0)
                    {
                        result += ", ";                        
                    }

                    result += typeDescription;
                }
            }
            else
            {
                result = "None";
            }

            return result;
        }

        /// <summary>
        /// Ignored unless a send is pending, so a result arriving after a cancel raises nothing.
        /// The cancel button stays shown after success, and is reset after a failure.
        /// </summary>
        protected virtual void OnReportSent(bool success, string description)
        {
            Mvx.Trace("OnReportSent - WaitingForResponse == {0}", WaitingForResponse);
            if (WaitingForResponse)
            {
                // Cleared before ReportSent is raised, so a handler already sees no pending send,
                // and a second result for the same send is ignored.
                WaitingForResponse = false;
                if (ReportSent != null) 
                {
                    ReportSent(this, new ReportSentEventArgs(success, description));
                }
                if (!success)
                {
                    DisplayUploadCancel = false;
                }
            }
        }

        /// <summary>
        /// Each read builds a new command bound to OnCancelUpload.
        /// </summary>
        public IMvxCommand CancelUploadCommand
        {
            get { return new MvxCommand(OnCancelUpload); }
        }

        protected void OnCancelUpload()
        {
            Mvx.Trace("OnCancelUpload - WaitingForResponse == {0}", WaitingForResponse);
            // A cancel with nothing pending does nothing, so pressing cancel after a result has
            // arrived raises no event and calls no implementation.
            if (WaitingForResponse)
            {
                WaitingForResponse = false;
                DisplayUploadCancel = false;
                if (CancelUpload != null)
                {
                    CancelUpload(this, EventArgs.Empty);
                }
                this.DoCancelUploadImpl();
            }
        }

        #endregion

        #region Public/Protected functions

        /// <summary>
        /// Subclasses override this to fill their own fields and call it first; GetEvidentType
        /// dispatches to the subclass implementation.
        /// </summary>
        public virtual void UpdateFields()
        {
            SenderText = string.Format("Sender: {0}", ApplicationSettings.Name);
            EmailText = string.Format("Email: {0}", ApplicationSettings.UserEmail);
            TypeOfEvidenceText = string.Format("Types of evidence attached: {0}", this.GetEvidentType());
        }

        #endregion
    }
}
