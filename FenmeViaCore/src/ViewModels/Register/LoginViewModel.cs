/*
 * Drives the login screen. Restore fills parallel lists of country names and dialling codes from
 * localised text, and choosing a name picks the code at the same index. DoLogin validates the
 * input and then sends one user-information request; _loginClicked blocks further requests until a
 * failure clears it. OnUserInformationCompleted deserialises the reply from its XML content. On
 * success it stores the returned ids and name in the shared application settings and moves to the
 * main menu or to account confirmation depending on Phone_Ok; on failure it shows an error
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json.Linq;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;
using FenmeVia.Core.ViewModels.MainMenu.About;
using FenmeVia.Core.ViewModels.MainMenu;

namespace FenmeVia.Core.ViewModels.Register
{
    public class LoginViewModel : BaseFenmeViaViewModel
    {
        /// <summary>
        /// True from the moment a request is sent and cleared only by a failed reply or Restore, so
        /// after a successful login further presses send nothing.
        /// </summary>
        private bool _loginClicked;
        private StrViewModel _countryName;
        private string _countryCode;
        /// <summary>
        /// Paired by index with _countryCodes: entry i of each list must describe the same country,
        /// and the CountryName setter relies on that.
        /// </summary>
        private IList<StrViewModel> _countryNames;
        private IList<string> _countryCodes;

        //  Response from server
        private string _userId;
        private string _uniqueId;
        private string _userEmail;
        private string _phoneNumber;
        private string _userName;
        private string _password;

        /// <summary>
        /// Picks each of numChars characters independently from the 26 capital letters; 4 gives a
        /// string such as "QXAB".
        /// </summary>
        private static string CreateRandomString(int numChars)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            var random = new Random();
            var result = new string(
            Enumerable.Repeat(chars, numChars)
              .Select(s => s[random.Next(s.Length)])
              .ToArray());

            return result;
        }

        public LoginViewModel()
        {
            Restore();
        }

        /// <summary>
        /// Split always yields at least one element, so First does not throw even on empty text;
        /// the first line of each list becomes the initial selection.
        /// </summary>
        public void Restore()
        {
            _loginClicked = false;

            var countryNames = TextSource.GetText( "CountryNames" ).Split('\n');
            _countryNames = countryNames.Select( c => new StrViewModel( c ) ).ToList();
            _countryCodes = TextSource.GetText( "CountryCodes" ).Split('\n').ToList();

            CountryName = _countryNames.First();
            CountryCode = _countryCodes.First();
        }

        public IMvxCommand HelpCommand
        {
            get
            {
                return new MvxCommand( () => ShowGeneralHelp("LoginHelpViewModel") );
            }
        }        

        public StrViewModel CountryName
        {
            get 
            { 
                return _countryName; 
            }

            // Looks up the chosen name by its Str and copies the code at the same index. With
            // duplicate names the last match wins; with no match the code keeps its previous
            // value.
            set
            {
                _countryName = value;

                for (int i = 0; i < _countryNames.Count(); i++)
                {
                    if (_countryNames[i].Str == value.Str)
                    {
                        CountryCode = _countryCodes[i];
                    }
                }

                RaisePropertyChanged( () => CountryName );
            }
        }

        public string CountryCode
        {
            get 
            { 
                return _countryCode; 
            }

            set
            {
                _countryCode = value;
                RaisePropertyChanged( () => CountryCode );
            }
        }

        public IList<StrViewModel> CountryNames
        {
            get { return _countryNames; }
        }

        public IList<string> CountryCodes
        {
            get { return _countryCodes; }
        }

        /// <summary>
        /// UserId, UniqueId and UserName are filled from the server reply in
        /// OnUserInformationCompleted; each setter raises a change notification for bindings.
        /// </summary>
        public string UserId
        { 
            get { return _userId; } 
            private set 
            { 
                _userId = value; 
                RaisePropertyChanged( () => UserId );
            } 
        }

        public string UniqueId
        { 
            get { return _uniqueId; }
            private set 
            { 
                _uniqueId = value;
                RaisePropertyChanged( () => UniqueId );
            }
        }

        public string UserEmail
        {
            get { return _userEmail; }
            private set 
            { 
                _userEmail = value;
                RaisePropertyChanged( () => UserEmail );
            }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            private set 
            { 
                _phoneNumber = value;
                RaisePropertyChanged( () => PhoneNumber );
            }
        }

        public string UserName
        {
            get { return _userName; }
            private set 
            { 
                _userName = value;
                RaisePropertyChanged( () => UserName );
            }
        }


        public string Password
        { 
            get { return _password; }
            private set 
            {
                _password = value;
                RaisePropertyChanged( () => Password );
            }
        }

        public IMvxCommand AboutCommand
        {
            get { return new MvxCommand(DoAbout); }
        }

        private void DoAbout()
        {
            ShowViewModel<AboutViewModel>();
        }

        public IMvxCommand LoginCommand
        {
            get
            {
                return new MvxCommand(DoLogin);
            }
        }

        public IMvxCommand ForgottenPasswordCommand
        {
            get
            {
                return new MvxCommand(DoForgottenPasswordCommand);
            }
        }            

        protected IValidationService ValidationService
        {
            get { return Cirrious.CrossCore.Mvx.Resolve<IValidationService>(); }
        }

        protected IServerHttpApiService ServerHttpApiService
        {
            get { return Cirrious.CrossCore.Mvx.Resolve<IServerHttpApiService>(); }
        }

        private void DoForgottenPasswordCommand()
        {
            ShowViewModel<ForgottenPasswordViewModel>();
        }

        /// <summary>
        /// Validation runs on every press, so errors are still reported while a request is in
        /// flight; only the sending is guarded.
        /// </summary>
        private void DoLogin()
        {
            if (!Validate()) 
                return;

            if (!_loginClicked)
            {
                _loginClicked = true;
                ServerHttpApiService.UserInformation( CreateUserInformationRequest(), OnUserInformationCompleted );
            }
        }

        private UserInformationRequest CreateUserInformationRequest()
        {
            // The email fills both Email and Report_Email, and the phone goes out in the
            // normalised form from BuildPhoneNumber.
            var request = new UserInformationRequest
                {
                    Logging_In = true,
                    Email = UserEmail,
					Report_Email = UserEmail,
                    Password = Password,
                    Phone = BuildPhoneNumber()
                };

            return request;
        }

        /// <summary>
        /// Prefixes the selected dialling code after removing a leading UK trunk or country prefix.
        /// With "+44", both "0123" and "44123" give "+44123". A number starting "+44" loses those
        /// three characters whatever code is selected, so with "+33" the number "+44123" becomes
        /// "+33123". Any other number is appended unchanged.
        /// </summary>
        private string BuildPhoneNumber()
        {
            string number = PhoneNumber;

            // strip numbers for when we are using UK dialling code, as we want local number
            if (number.StartsWith("0") && CountryCode == "+44")
            {
                number = number.Remove(0,1);
            }
            else if (number.StartsWith("44") && CountryCode == "+44")
            {
                number = number.Remove(0,2);
            }
            else if (number.StartsWith("+44"))
            {
                number = number.Remove(0,3);
            }

            return CountryCode + number;
        }

        /// <summary>
        /// A reply counts as success only when the call succeeded, Data is present, Error is empty
        /// and User_Id is not "-1".
        /// </summary>
        private bool WasSuccessful(ServerApiResponseResult<UserInformationResponse> responseResult)
        {
            Mvx.Trace("WasSuccessful - Success: " + responseResult.Success);
            Mvx.Trace("WasSuccessful - != null: " + (responseResult.Data != null));
            Mvx.Trace("WasSuccessful - responseResult.StatusCode: " + responseResult.StatusCode);
            Mvx.Trace("WasSuccessful - responseResult.Data.Error: " + responseResult.Data.Error);
            Mvx.Trace("WasSuccessful - responseResult.Data.User_Id: " + responseResult.Data.User_Id);
            return responseResult.Success 
                && responseResult.Data != null 
                && string.IsNullOrEmpty(responseResult.Data.Error)
                && responseResult.Data.User_Id != "-1";
        }

        private void OnUserInformationCompleted( ServerApiResponseResult<UserInformationResponse> responseResult)
        {
            Mvx.Trace("### OnUserInformationCompleted ###");
            // Data is replaced by parsing the raw Content before any check, so every check below
            // sees the deserialised reply.
            responseResult.Data = XmlDeserialiserHelper.UserInformationResponseDeserialise( responseResult.Content );
            if (WasSuccessful(responseResult))
            {
                // Both branches store the same three values and differ only in destination; any
                // Phone_Ok other than "1", including null, leads to account confirmation.
                if (responseResult.Data.Phone_Ok == "1")
                {
                    // Phone number is confirmed ok
                    UserId = responseResult.Data.User_Id != null ? responseResult.Data.User_Id : string.Empty;
                    UniqueId = responseResult.Data.Unique_Id != null ? responseResult.Data.Unique_Id : string.Empty;
                    UserName = responseResult.Data.User_Name != null ? responseResult.Data.User_Name : string.Empty;

                    // Because of the null checks above, missing ids and name are stored as empty
                    // strings, not null.
                    Store();

                    // Navigation and error display are wrapped in InvokeOnMainThread so they run
                    // on the UI thread, whichever thread delivers the reply.
                    InvokeOnMainThread(() => ShowViewModel<MainMenuViewModel>(true));
                }
                else
                {
                    // Phone number is not confirmed ok
                    UserId = responseResult.Data.User_Id != null ? responseResult.Data.User_Id : string.Empty;
                    UniqueId = responseResult.Data.Unique_Id != null ? responseResult.Data.Unique_Id : string.Empty;
                    UserName = responseResult.Data.User_Name != null ? responseResult.Data.User_Name : string.Empty;
                    Store();

                    InvokeOnMainThread(() => ShowViewModel<LoginConfirmAccountViewModel>(true));
                }
            }
            else
            {
                // A failure without a server message gets a fixed fallback text, so the user
                // always sees some error.
                if (string.IsNullOrEmpty(responseResult.Data.Error))
                {
                    responseResult.Data.Error = "Unexpected error - please email error@solrovan.org about this issue.";
                }

                InvokeOnMainThread(() => ReportError(string.Format("Error: {0}", responseResult.Data.Error)));
                // Clearing the flag lets the next press send a new request.
                _loginClicked = false;
            }
        }

        /// <summary>
        /// Copies the reply's ids and name plus the entered email into ApplicationSettings; the
        /// phone is stored in the same normalised form that was sent.
        /// </summary>
        private void Store()
        {
            ApplicationSettings.UserId = UserId;
            ApplicationSettings.UniqueId = UniqueId;
            ApplicationSettings.UserEmail = UserEmail;
            ApplicationSettings.PhoneNumber = BuildPhoneNumber();
            ApplicationSettings.Name = UserName;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, each with its own message:
        /// network, email and password present, phone present, email format, then UK phone format.
        /// The phone format is checked only when the code is "+44"; other codes accept any
        /// non-empty number.
        /// </summary>
        private bool Validate()
        {
            if (!NetworkService.IsNetworkConnected())
            {
                ReportError("Please check your internet connection and try again.");
                return false;
            } 

            if (string.IsNullOrEmpty(UserEmail) || string.IsNullOrEmpty(Password))
            {
                ReportError("Please enter your account email and password");
                return false;
            }

            if (string.IsNullOrEmpty(PhoneNumber))
            {
                ReportError("Please enter a mobile number");
                return false;
            }

            if (!ValidationService.ValidateEmail(UserEmail))
            {
                ReportError("Invalid email address.");
                return false;
            }

            if ((CountryCode == "+44" && !ValidationService.ValidateUKPhoneNumber( PhoneNumber )))
            {
                ReportError("The SMS number you entered is not valid.");
                return false;
            }  

            return true;
        }
    }

    
}
