/*
 * Checks the SMS code the user typed, sends it to the server with the stored registration details,
 * and on a confirmed reply keeps the returned identifiers and opens the main menu.
 * ConfirmAuthCodeCommand runs DoConfirmAuthCode, which builds the request through
 * CreateUserInformationRequest and passes OnUserInformationCompleted as the completion callback.
 * That callback parses the XML content of the reply and asks the overridable WasSuccessful whether
 * to accept it. It then either stores the unique id and navigates, or shows an error. Both the
 * navigation and the error display go through InvokeOnMainThread.
 */
namespace FenmeVia.Core.ViewModels.Register
{
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;

    using FenmeVia.Core.Server;
    using FenmeVia.Core.Server.RequestModels;
    using FenmeVia.Core.Server.ResponseModels;
    using FenmeVia.Core.ViewModels.MainMenu;

    /// <summary>
    /// Concrete rather than abstract; ConfirmAccountViewModel derives from it without adding
    /// anything.
    /// </summary>
    public class BaseConfirmAccountViewModel : BaseFenmeViaViewModel
    {
        #region Private data members

        private string _authCode;
        private string _userId;
        private string _uniqueId;
        #endregion

        #region Public properties

        /// <summary>
        /// Sent as SMS_Code in the request; DoConfirmAuthCode accepts it only when it is exactly
        /// five characters long.
        /// </summary>
        public string AuthCode
        {
            get
            {
                return this._authCode;
            }
            private set
            {
                this._authCode = value;
                this.RaisePropertyChanged(() => AuthCode);
            }
        }

        /// <summary>
        /// Filled from the server's User_Id on an accepted reply and written into the trace
        /// together with UniqueId.
        /// </summary>
        public string UserId
        {
            get
            {
                return this._userId;
            }
            private set
            {
                this._userId = value;
                this.RaisePropertyChanged(() => UserId);
            }
        }

        public string UniqueId
        {
            get
            {
                return this._uniqueId;
            }
            private set
            {
                this._uniqueId = value;
                this.RaisePropertyChanged(() => UniqueId);
            }
        }

        /// <summary>
        /// Resolved from the IoC container on every read rather than cached.
        /// </summary>
        protected IServerHttpApiService ServerHttpApiService
        {
            get
            {
                return Mvx.Resolve<IServerHttpApiService>();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of the property builds a new MvxCommand that wraps DoConfirmAuthCode.
        /// </summary>
        public IMvxCommand ConfirmAuthCodeCommand
        {
            get { return new MvxCommand(DoConfirmAuthCode); }
        }

        #endregion

        #region Private functions

        private void DoConfirmAuthCode()
        {
            // A null code, or one such as "1234" with length 4, stops here before any connectivity
            // check or request is made.
            if (this.AuthCode == null || this.AuthCode.Length != 5)
            {
                ReportError("Please enter the five digit code you have been sent by text");
                return;
            }

            if (!this.NetworkService.IsNetworkConnected())
            {
                ReportError("Please check your internet connection and try again.");
                return;
            }

            // The call returns without a result; the outcome arrives later through
            // OnUserInformationCompleted.
            this.ServerHttpApiService.UserInformation(this.CreateUserInformationRequest(), this.OnUserInformationCompleted);
        }

        /// <summary>
        /// Copies the name, email, phone and user id from ApplicationSettings, and the typed code
        /// from AuthCode.
        /// </summary>
        private UserInformationRequest CreateUserInformationRequest()
        {
            var requestModel = new UserInformationRequest
                                   {
                                       Name = ApplicationSettings.Name,
                                       Email = ApplicationSettings.UserEmail,
                                       Phone = ApplicationSettings.PhoneNumber,
                                       SMS_Code = AuthCode,
                                       User_Id = ApplicationSettings.UserId
                                   };

            //Forward unique id if we have one
            if (!string.IsNullOrEmpty(ApplicationSettings.UniqueId))
            {
                // When the stored id is null or empty, Unique_Id is left unassigned on the
                // request.
                requestModel.Unique_Id = ApplicationSettings.UniqueId;
            }

            Mvx.Trace(
                "DoConfirmAuthCode - Name: {0} Email: {1} Phone: {2}",
                requestModel.Name,
                requestModel.Email,
                requestModel.Phone);

            return requestModel;
        }

        /// <summary>
        /// A reply is accepted only when the call succeeded and both User_Id and Unique_Id are
        /// non-empty and neither equals "-1"; for example User_Id "42" with Unique_Id "-1" counts
        /// as a failure. Subclasses may override the rule.
        /// </summary>
        protected virtual bool WasSuccessful(ServerApiResponseResult<UserInformationResponse> responseResult)
        {
            return responseResult.Success && !string.IsNullOrEmpty(responseResult.Data.User_Id)
                   && !string.IsNullOrEmpty(responseResult.Data.Unique_Id) && responseResult.Data.User_Id != "-1"
                   && responseResult.Data.Unique_Id != "-1";
        }

        private void OnUserInformationCompleted(ServerApiResponseResult<UserInformationResponse> responseResult)
        {
            Trace.Info("OnUserInformationCompleted - Success: {0}", responseResult.Success);

            // Data is replaced by parsing the raw Content as XML, so whatever Data held beforehand
            // is discarded; WasSuccessful and the error branch both read this parsed object.
            responseResult.Data = XmlDeserialiserHelper.UserInformationResponseDeserialise(responseResult.Content);

            if (this.WasSuccessful(responseResult))
            {
                Trace.Info("responseResult.Content: {0}", responseResult.Content);

                // The base WasSuccessful already guarantees that both ids are non-empty, so these
                // guards only make a difference when an override relaxes that check.
                if (!string.IsNullOrEmpty(responseResult.Data.User_Id))
                {
                    this.UserId = responseResult.Data.User_Id;
                }

                if (!string.IsNullOrEmpty(responseResult.Data.Unique_Id))
                {
                    UniqueId = responseResult.Data.Unique_Id;

                    Trace.Info("UserId:{0} UniqueId:{1}", UserId, UniqueId);

                    // Persists the new unique id so that the next CreateUserInformationRequest
                    // forwards it.
                    this.Store();
                }

                this.InvokeOnMainThread(
                    () => this.ShowViewModel<MainMenuViewModel>(true));
            }
            else
            {
                // Substitutes a generic message when the server sends no error text, so the user
                // always sees a non-empty reason after "Error: ".
                if (string.IsNullOrEmpty(responseResult.Data.Error))
                {
                    responseResult.Data.Error = "Unexpected error - please email error@reportportal.example about this issue.";
                }
                
                this.InvokeOnMainThread(
                    () => ReportError(string.Format("Error: {0}", responseResult.Data.Error)));
            }
        }

        /// <summary>
        /// Writes UniqueId to ApplicationSettings, where CreateUserInformationRequest reads it on
        /// the next request.
        /// </summary>
        private void Store()
        {
            ApplicationSettings.UniqueId = this.UniqueId;
        }

        #endregion
    }
}
