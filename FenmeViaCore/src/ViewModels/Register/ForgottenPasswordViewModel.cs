/*
 * Lets the user ask for a password-reset email. RequestCommand runs DoRequest, which validates
 * connectivity and a non-empty UserEmail, then sends a ForgottenPasswordRequest through the
 * resolved IServerHttpApiService. It then shows a non-cancellable Android dialog whose only button
 * closes this view model. A one-shot flag means only the first tap that passes validation sends a
 * request. The dialog is built right after the service call, and no reply is read.
 */
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using System;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.RequestModels;
using Android.App;
using Android.Content;

namespace FenmeVia.Core.ViewModels.Register
{
	public class ForgottenPasswordViewModel : BaseFenmeViaViewModel
	{
		/// <summary>
		/// Set when the request is sent and never cleared, so every later tap on this instance does
		/// nothing after validation.
		/// </summary>
		private bool _buttonClicked;

		string _userEmail;

		public ForgottenPasswordViewModel ()
        {
		}

		public string UserEmail
		{
			get { return _userEmail; }
			private set { _userEmail = value; RaisePropertyChanged(() => UserEmail); }
		}

		public IMvxCommand RequestCommand
		{
            get { return new MvxCommand(DoRequest); }
		}

		protected IServerHttpApiService ServerHttpApiService
        {
            // Resolved from the Mvx container on every access rather than cached.
            get { return Mvx.Resolve<IServerHttpApiService>(); }
        }

		void DoRequest()
        {
			if (!Validate())
            {
                return;
            }

			if (!_buttonClicked)
			{
				_buttonClicked = true;
				ServerHttpApiService.ForgottenPassword(CreateForgottenPasswordRequest());

				// The dialog needs the current top Android activity as its context.
				// SetCancelable(false) means the only way out is the Finish button, which closes
				// this view model.
				AlertDialog response = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity)
					.SetTitle ("Email Sent")
					.SetMessage("Please check your email inbox (inc. junk folder) for a link to reset your password.")
					.SetPositiveButton("Finish", (param0, param1) => this.DoClose())
					.SetCancelable(false)
					.Create();
	              
				response.Show();
			}
        }

		ForgottenPasswordRequest CreateForgottenPasswordRequest()
		{
			var request = new ForgottenPasswordRequest { Email = UserEmail };

			return request;
		}

		bool Validate()
        {
			// The network check comes first, so an offline user sees the connection message even
			// when the email is empty.
			if (!NetworkService.IsNetworkConnected())
			{
				ReportError ("Please check your internet connection and try again.");
				return false;
			}

			if (String.IsNullOrEmpty(UserEmail))
			{
				ReportError ("Enter account email address");
				return false;
			}
        
        	return true;
        }
	}
}
