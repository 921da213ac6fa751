/*
 * Base for all view models, with closing, navigation to help, phone calls, error reporting and
 * localized text sources.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Localization;
using Cirrious.MvvmCross.Plugins.PhoneCall;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.ViewModels;
using FenmeVia.Core.ViewModels.Help;

namespace FenmeVia.Core.ViewModels
{
    public class BaseViewModel : MvxViewModel  
    {
		public void DoClose()
		{
			Close(this);
		}

        public void DoNavigateMainMenu()
        {
            // The flag is set before the close runs.
            BackStackHelper.NavigatingToMainMenu = true;
            DoClose();
        }
	
		public void ShowGeneralHelp(string key)
		{
            // The key reaches the help view model as its helpKey navigation parameter.
            ShowViewModel<GeneralHelpViewModel>(new { helpKey = key });
		}
		
        public IMvxLanguageBinder TextSource
        {
            get
            {
                // Text is looked up under "FenmeVia" with the runtime type name, so each subclass
                // gets its own text set; SharedTextSource uses "Shared" instead.
                return new MvxLanguageBinder("FenmeVia", GetType().Name);
            }
        }

        public IMvxLanguageBinder SharedTextSource
        {
            get
            {
                return new MvxLanguageBinder("FenmeVia", "Shared");
            }
        }

        protected void ReportError(string text)
        {
            Mvx.Resolve<IErrorReporter>().ReportError(text);
        }

        protected void MakePhoneCall(string name, string number)
        {
            var phoneCallTask = Mvx.Resolve<IMvxPhoneCallTask>();
            phoneCallTask.MakePhoneCall(name, number);
        }
    }
}
