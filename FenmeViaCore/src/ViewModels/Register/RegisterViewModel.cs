/*
 * Drives account registration. On construction, Restore loads the CountryNames and CountryCodes
 * text resources into parallel lists and selects the first entry of each; choosing a CountryName
 * by its text then copies the code at the same index. RegisterCommand validates the form and
 * builds a UserInformationRequest with a country-prefixed phone number. It sends that request
 * once, and a flag blocks repeats until a failure clears it. The completion callback deserialises
 * the XML content. On success it saves the ids and contact details to ApplicationSettings and
 * opens ConfirmAccountViewModel on the main thread; on failure it reports an error.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.RequestModels;
using FenmeVia.Core.Server.ResponseModels;
using FenmeVia.Core.ViewModels.MainMenu.About;
using System.Xml.Linq;


namespace FenmeVia.Core.ViewModels.Register
{
	/// <summary>
	/// Wraps one string so it can be bound as a list item. ToString returns Str, so a view that
	/// shows items by their string form displays the text.
	/// </summary>
	public class StrViewModel : MvxViewModel
	{
		string _str;
		
		public StrViewModel(string str)
		{
			this.Str = str;
		}
		
		public string Str {
			get { return _str; }
			set {
				_str = value;
				RaisePropertyChanged(() => this.Str);
			}
		}
		
		public override string ToString()
		{
			return this.Str;
		}
	}

    public class RegisterViewModel : BaseFenmeViaViewModel
    {
        /// <summary>
        /// Blocks repeat register requests. Restore and a failed response reset it, but it stays
        /// true after a successful response.
        /// </summary>
        bool _registerClicked;

		/// <summary>
		/// _countryNames and _countryCodes are parallel lists: index i of one matches index i of
		/// the other, and the CountryName setter relies on this.
		/// </summary>
		StrViewModel _countryName;
		string _countryCode;
        
		IList<StrViewModel> _countryNames;
		IList<string> _countryCodes;

        string _userId;
        string _uniqueId;
        string _name;
        string _userEmail;
        string _phoneNumber;
        string _password1;
        string _password2;

        /// <summary>
        /// Builds numChars letters from A to Z, each picked by one shared Random instance. For
        /// example, 4 could give "QZAB" and 0 gives an empty string. A negative count makes
        /// Enumerable.Repeat throw.
        /// </summary>
        static string CreateRandomString (int numChars)
		{
		    const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		    var seed= new Random();
		    var str = new String (
		            Enumerable.Repeat (chars, numChars)
		                      .Select (s => s[seed.Next (s.Length)])
		                      .ToArray ());
		    return str;
		}
        
        public RegisterViewModel()
	    {
            // Restore runs inside the constructor, so TextSource must already be usable at
            // construction time.
            Restore();
	    }
	    
	    public void Restore()
        {
            _registerClicked = false;
	    	// Entries are split on '\n' alone, so any '\r' stays part of an entry's text.
	    	_countryNames = TextSource.GetText("CountryNames").Split('\n').Select(c => new StrViewModel(c)).ToList();
            _countryCodes = TextSource.GetText("CountryCodes").Split('\n').ToList();
	    	// Setting CountryName runs its setter, which already copies the code at index 0; the
	    	// next line then sets that first code directly.
	    	CountryName = _countryNames.First();
	    	CountryCode = _countryCodes.First();
        }

        public IMvxCommand HelpCommand
		{
            get { return new MvxCommand(() => ShowGeneralHelp("RegisterHelpViewModel")); }
		}

		public StrViewModel CountryName {
			get { return _countryName; }
            set {
                _countryName = value;
                // Matching is by text, not by reference, so any StrViewModel with an equal Str
                // selects that entry. The loop does not stop at a match, so with duplicate names
                // the code of the last match wins. With no match, CountryCode keeps its previous
                // value, and a null value throws on value.Str.
                for(int i=0;i<_countryNames.Count();i++)
                {
                    if(_countryNames[i].Str == value.Str)
                    {
                        // The index must exist in codes or this throws.
                        CountryCode = _countryCodes[i];
                    }
                }
                RaisePropertyChanged(() => CountryName);
            }
		}
		
		public string CountryCode {
			get { return _countryCode; }
			set {
				_countryCode = value;
				RaisePropertyChanged(() => this.CountryCode);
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
		
        public string UserId
        {
            get { return _userId; }
            private set { _userId = value; RaisePropertyChanged(() => UserId); }
        }

		public string UniqueId
		{
			get { return _uniqueId; }
			private set { _uniqueId = value; RaisePropertyChanged(() => UniqueId); }
		}

		public string Name
		{
			get { return _name; }
			private set { _name = value; RaisePropertyChanged(() => Name); }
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

        public string Password1
        {
            get { return _password1; }
            private set { _password1 = value; RaisePropertyChanged(() => Password1); }
        }

        public string Password2
        {
            get { return _password2; }
            private set { _password2 = value; RaisePropertyChanged(() => Password2); }
        }

        public IMvxCommand AboutCommand
        {
            get { return new MvxCommand(DoAbout); }
        }

        void DoAbout()
        {
            ShowViewModel<AboutViewModel>();
        }

        public IMvxCommand RegisterCommand
        {
            get { return new MvxCommand(DoRegister); }
        }

	    protected IValidationService ValidationService
	    {
            // Both services are resolved from the Mvx container on every access rather than
            // cached.
            get { return Mvx.Resolve<IValidationService>(); } 
	    }

        protected IServerHttpApiService ServerHttpApiService
        {
            get { return Mvx.Resolve<IServerHttpApiService>(); }
        }

        void DoRegister()
        {
            // Validation runs before the flag check, so a tap while a request is pending can still
            // show validation errors, but it sends nothing.
            if (!Validate())
            {
                return;
            }

		    if (!_registerClicked)
		    {
		        _registerClicked = true;
		        // The callback wraps its UI work in InvokeOnMainThread and clears _registerClicked
		        // only on failure.
		        ServerHttpApiService.UserInformation(CreateUserInformationRequest(),
		                                             OnUserInformationCompleted);
		    }
        }

        UserInformationRequest CreateUserInformationRequest()
        {
            // Only Password1 is sent; Password2 is used only by Validate to confirm that the two
            // match.
            var request = new UserInformationRequest
                {
                    Name = Name,
                    Email = UserEmail, 
                    Phone = BuildPhoneNumber(), 
                    Logging_In = false, 
                    Password = Password1
                };

            Mvx.Trace("Creating register request - Name: {0} Email: {1} Phone: {2}", request.Name, request.Email, request.Phone);

            // UserId is filled only by an earlier successful response on this instance, so on the
            // first attempt User_Id keeps its default.
            if (!string.IsNullOrEmpty(UserId))
            {
                request.User_Id = UserId;
            }

            return request;
        }

        /// <summary>
        /// Removes one UK prefix, then prepends the selected code. With "+44": "07700" becomes
        /// "+447700". The "44" form is stripped only with "+44"; the "+44" form is stripped whatever
        /// code is selected, e.g. "+4412" with "+1" becomes "+112".
        /// </summary>
        string BuildPhoneNumber()
        {
            var phoneNumber = PhoneNumber;

            // The first two branches apply only when "+44" is selected. With "+1", "0201" stays
            // whole and becomes "+10201".
            if(phoneNumber.StartsWith("0") && CountryCode == "+44")
            {
                phoneNumber = phoneNumber.Remove(0,1);
            }
            else if (phoneNumber.StartsWith("44") && CountryCode == "+44")
            {
                phoneNumber = phoneNumber.Remove(0,2);
            }
            else if(phoneNumber.StartsWith("+44"))
            {
                phoneNumber = phoneNumber.Remove(0,3);
            }

            phoneNumber = CountryCode + phoneNumber;

            return phoneNumber;
        }

        /// <summary>
        /// All four conditions must hold. For example, Success true with an empty Error but User_Id
        /// "-1" counts as a failure, and the user gets the fallback message.
        /// </summary>
        bool WasSuccessful(ServerApiResponseResult<UserInformationResponse> responseResult)
        {
            Mvx.Trace("WasSuccessful - Success: " + responseResult.Success);
            Mvx.Trace("WasSuccessful - != null: " + (responseResult.Data != null));
            Mvx.Trace("WasSuccessful - responseResult.StatusCode: " + responseResult.StatusCode);
            Mvx.Trace("WasSuccessful - responseResult.Data.Error: " + responseResult.Data.Error);
            Mvx.Trace("WasSuccessful - responseResult.Data.User_Id: " + responseResult.Data.User_Id);
            Mvx.Trace("WasSuccessful - Phone_Ok: " + responseResult.Data.Phone_Ok);

            return responseResult.Success 
                && responseResult.Data != null 
                && string.IsNullOrEmpty(responseResult.Data.Error) 
                && responseResult.Data.User_Id != "-1";
        }

		void OnUserInformationCompleted (ServerApiResponseResult<UserInformationResponse> responseResult )
        {
            Mvx.Trace("### OnUserInformationCompleted ###");
            // Data is replaced by the XML parsed from the raw Content, so any earlier value of
            // Data is discarded before the checks run.
            responseResult.Data = XmlDeserialiserHelper.UserInformationResponseDeserialise(responseResult.Content);
            if (WasSuccessful(responseResult))
            {
                // The ?? operator turns null ids into empty strings, so Store never writes null
                // for them.
                UserId = responseResult.Data.User_Id ?? string.Empty;
                UniqueId = responseResult.Data.Unique_Id ?? string.Empty;
                // Store runs before navigation and calls BuildPhoneNumber again, so the saved
                // number is the same prefixed form that was sent.
                Store();
                InvokeOnMainThread(() => ShowViewModel<ConfirmAccountViewModel>(true));
            }
            else
            {
                // A failure with no server message gets fixed fallback text, so the user always
                // sees a reason.
                if(string.IsNullOrEmpty(responseResult.Data.Error))
                {
                    responseResult.Data.Error = "Unexpected error - please email error@support.example about this issue.";
                }

                InvokeOnMainThread(() => ReportError(string.Format("Error: {0}", responseResult.Data.Error)) );
                _registerClicked = false;
            }
        }

        void Store()
        {
            ApplicationSettings.UserId = UserId;
            ApplicationSettings.UniqueId = UniqueId;
            ApplicationSettings.UserEmail = UserEmail;
            ApplicationSettings.PhoneNumber = BuildPhoneNumber();
            ApplicationSettings.Name = Name;
        }

        bool Validate()
        {
		    // The checks run in a fixed order and stop at the first failure, so one message shows
		    // at a time: network, then required fields, then email format. The UK phone check runs
		    // only when "+44" is selected, so other codes skip phone-format checks. Last come both
		    // passwords present, then matching, then length.
		    if (!NetworkService.IsNetworkConnected())
		    {
		        ReportError ("Please check your internet connection and try again.");
		        return false;
            }

            if(string.IsNullOrEmpty(UserEmail) || string.IsNullOrEmpty(PhoneNumber) || string.IsNullOrEmpty(Name))
            {
                ReportError("You need to provide your name, email address and SMS number to use the app");
                return false;
		    }

            if (!ValidationService.ValidateEmail(UserEmail))
            {
                ReportError ("Invalid email address.");
                return false;
            }
	
            if (CountryCode == "+44" && !ValidationService.ValidateUKPhoneNumber(PhoneNumber))
            {
                ReportError ("The SMS number you entered is not valid.");
                return false;
            }

			if (string.IsNullOrEmpty (Password1) || string.IsNullOrEmpty (Password2)) {
				ReportError ("Please enter and confirm a password for your account.");
				return false;
			}

            if(Password1 != Password2)
            {
                ReportError ("Your passwords don’t match.");
                return false;
            }

            // Length counts UTF-16 chars: "abcdefg" (7) fails and "abcdefgh" (8) passes.
            if(Password1.Length < 8)
            {
                ReportError ("Your password must be at least 8 characters.");
                return false;
            }

            return true;
        }

        void ShowConfirmAccount()
	    {
	        // Same navigation as the success path in OnUserInformationCompleted, but with no
	        // main-thread hop.
	        ShowViewModel<ConfirmAccountViewModel>(true);
        }
    }
}
