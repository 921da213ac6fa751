/*
 * Entry screen with four commands: help with the key "WelcomeHelpViewModel", register, login and
 * about, each returned as a new MvxCommand on every read. ClearApplicationSettings blanks the five
 * account values that RegisterViewModel.Store writes, setting each to an empty string rather than
 * null.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.ViewModels.MainMenu.About;

namespace FenmeVia.Core.ViewModels.Register
{
    /// <summary>
    /// Display a roll for the app - some text, a register button and a login button.
    /// </summary>
    public class WelcomeViewModel : BaseFenmeViaViewModel
    {
		public WelcomeViewModel ()
		{
		}

        public IMvxCommand HelpCommand
		{
            get { return new MvxCommand(() => ShowGeneralHelp("WelcomeHelpViewModel")); }
		}
		
        public IMvxCommand RegisterCommand
        {
            get { return new MvxCommand(() => ShowViewModel<RegisterViewModel>()); }
        }

        public IMvxCommand LoginCommand
        {
            get { return new MvxCommand(() => ShowViewModel<LoginViewModel>()); }
        }

        public IMvxCommand AboutCommand
        {
            get { return new MvxCommand(() => ShowViewModel<AboutViewModel>()); }
        }
		
		public void ClearApplicationSettings()
		{
		    ApplicationSettings.UserId = string.Empty;
		    ApplicationSettings.UniqueId = string.Empty;
		    ApplicationSettings.UserEmail = string.Empty;
		    ApplicationSettings.PhoneNumber = string.Empty;
            ApplicationSettings.Name = string.Empty;
		}
    }
}
