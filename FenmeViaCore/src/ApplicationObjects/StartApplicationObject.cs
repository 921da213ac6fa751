/*
 * Chooses the first screen when the app starts. It loads the settings, stores the phone settings
 * as the device user agent, and then opens the main menu for authorised users or the welcome
 * screen for everyone else. The hint passed to Start is ignored.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.ViewModels.MainMenu;
using FenmeVia.Core.ViewModels.Register;

namespace FenmeVia.Core.ApplicationObjects
{
    public class StartApplicationObject : MvxNavigatingObject, IMvxAppStart
    {
        public void Start(object hint = null)
        {
            StartApp();
        }

        /// <summary>
        /// Resolved from the container on each access rather than cached.
        /// </summary>
        private IApplicationSettings ApplicationSettings
        {
            get { return Mvx.Resolve<IApplicationSettings>(); }
        }

        public bool ApplicationCanOpenBookmarks { get { return false; } }

        public void StartApp()
        {
            ApplicationSettings.Load();
            ApplicationSettings.DeviceUserAgent = Mvx.Resolve<IPhoneSettingsService>().GetPhoneSettings();
            ApplicationSettings.DisplaySettingsInDebug();

            // Only eRegAuthorised reaches the main menu; every other registration level goes to
            // WelcomeViewModel.
            if (ApplicationSettings.IsRegistered() == RegistrationLevel.eRegAuthorised)
                ShowViewModel<MainMenuViewModel>(true);
            else
                ShowViewModel<WelcomeViewModel>(true);
        }

        protected ISecureStorageService SecureStorageService
        {
            get
            {
                return Mvx.Resolve<ISecureStorageService>();
            }
        }
    }
}
