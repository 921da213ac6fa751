/*
 * Shows the stored account details and saves edits to them. The constructor loads
 * ApplicationSettings into the backing fields. SaveCommand runs DoSave, which validates the
 * fields, builds a UserInformationRequest from them and posts it through the resolved
 * IServerHttpApiService, with AccountResponse as the callback. AccountResponse parses the raw
 * content and, on success, writes the email, name and routine values back to ApplicationSettings
 * and closes the view. Otherwise it reports the server's error text, or a fixed message, on the
 * main thread.
 */
using Android.Runtime;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;
using Cirrious.CrossCore;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.Core.ViewModels.MainMenu.Account
{
    public class AccountViewModel
        : BaseFenmeViaViewModel
    {
        private string _userEmail;
        private string _phoneNumber;
        private string _name;
        private string _routineName;
        private string _routineEmail;

        public AccountViewModel()
        {
            // Settings are loaded first so that the five reads below see the persisted values.
            ApplicationSettings.Load();

            _userEmail = ApplicationSettings.UserEmail;
            _phoneNumber = ApplicationSettings.PhoneNumber;
            _routineEmail = ApplicationSettings.RoutineEmail;
            _routineName = ApplicationSettings.RoutineName;
            _name = ApplicationSettings.Name;
        }

        public string UserEmail
        {
            get { return _userEmail; }
            private set { _userEmail = value; RaisePropertyChanged(() => UserEmail); }
        }
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            private set { _phoneNumber = value; RaisePropertyChanged(() => PhoneNumber); }
        }
        public string Name
        {
            get { return _name; }
            private set { _name = value; RaisePropertyChanged(() => Name); }
        }
        public string RoutineName
        {
            get { return _routineName; }
            private set { _routineName = value; RaisePropertyChanged(() => RoutineName); }
        }
        public string RoutineEmail
        {
            get { return _routineEmail; }
            private set { _routineEmail = value; RaisePropertyChanged(() => RoutineEmail); }
        }

        public IMvxCommand SaveCommand
        {
            // A new command is built on each get and has no CanExecute check, so saving is gated
            // only by Validate.
            get { return new MvxCommand(DoSave); }
        }

        private void DoSave()
        {
            SendAccountDetailsUpdate();
        }

        /// <summary>
        /// Resolved from the Mvx container on every access rather than cached.
        /// </summary>
        protected IServerHttpApiService ServerHttpApiService
        {
            get
            {
                return Mvx.Resolve<IServerHttpApiService>();
            }
        }

        private void SendAccountDetailsUpdate()
        {
            if (!Validate())
                return;

            // AccountResponse receives the server result; nothing here waits for it, so whether
            // the view closes is decided in that callback.
            ServerHttpApiService.UserInformation(CreateUserInformationRequest(), AccountResponse);
        }

        private bool WasSuccessful(ServerApiResponseResult<UserInformationResponse> responseResult)
        {
            // All three conditions must hold: transport success, no error text and a User_Id other
            // than "-1". For example, Success true, Error empty and User_Id "-1" gives false and
            // takes the error path with the fixed message.
            return responseResult.Success && string.IsNullOrEmpty(responseResult.Data.Error) &&
                   responseResult.Data.User_Id != "-1";
        }

        private void AccountResponse(ServerApiResponseResult<UserInformationResponse> response)
        {
            // Data is rebuilt from the raw Content before any check, because WasSuccessful and the
            // error branch both read Data.
            response.Data = XmlDeserialiserHelper.UserInformationResponseDeserialise(response.Content);

            if (WasSuccessful(response)) //All ok!
            {
                ApplicationSettings.UserEmail = _userEmail;
                ApplicationSettings.RoutineEmail = _routineEmail;
                ApplicationSettings.RoutineName = _routineName;
                ApplicationSettings.Name = _name;

                Close(this);
            }
            else
            {
                // When the failure carries no server text, as in the User_Id "-1" case, a fixed
                // message is put in so the report is never just "Error: ".
                if (string.IsNullOrEmpty(response.Data.Error))
                    response.Data.Error = "Unexpected error - please email error@support.example about this issue.";

                // The report is marshalled so that the UI call runs on the main thread, whatever
                // thread the callback arrives on.
                InvokeOnMainThread(() =>
                                   {
                                       ReportError(string.Format("Error: {0}", response.Data.Error));
                                   });
            }
        }

        private UserInformationRequest CreateUserInformationRequest()
        {
            var userInformationRequest = new UserInformationRequest
                                         {
                                             Name = _name,
                                             Email = _userEmail,
                                             Phone = _phoneNumber,
                                             Report_Name = _routineName,
                                             Report_Email = _routineEmail,
                                             Unique_Id = ApplicationSettings.UniqueId,
                                             User_Id = ApplicationSettings.UserId,
                                             SMS_Code = "0"
                                         };

            Trace.Info("UserDetailsUpdate - Name: {0} Email: {1} Phone: {2} ReportEmail: {3} ReportName: {4}",
                       userInformationRequest.Name,
                       userInformationRequest.Email,
                       userInformationRequest.Phone,
                       userInformationRequest.Report_Email,
                       userInformationRequest.Report_Name);

            return userInformationRequest;
        }

        protected IValidationService ValidationService
        {
            get
            {
                return Mvx.Resolve<IValidationService>();
            }
        }

        private bool Validate()
        {
            // Checks run in order and stop at the first failure, each with its own message. Name
            // and user email are both required, so a filled email with an empty name fails here
            // before the email format is checked.
            if (string.IsNullOrEmpty(UserEmail) || string.IsNullOrEmpty(Name))
            {
                ReportError("Please provide your name and email address to use the app");
                return false;
            }

            if (!ValidationService.ValidateEmail(UserEmail))
            {
                ReportError("The email address entered is not valid");
                return false;
            }

            // The routine email is optional and is validated only when something was entered.
            if (!string.IsNullOrEmpty(RoutineEmail) && !ValidationService.ValidateEmail(RoutineEmail))
            {
                ReportError("The email address entered is not valid");
                return false;
            }

            return true;
        }

        public IMvxCommand HelpCommand
        {
            get { return new MvxCommand(() => ShowGeneralHelp("AccountHelpViewModel")); }
        }
    }
}
