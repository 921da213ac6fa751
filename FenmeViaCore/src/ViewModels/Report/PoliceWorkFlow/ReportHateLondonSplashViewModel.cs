/*
 * London splash screen: it inherits Init, the splash text and the continue command, and adds a
 * method that opens SpecialisedHelpViewModel without parameters.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.ViewModels.Help;

namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
	public class ReportHateLondonSplashViewModel : BaseReportHateSplashViewModel
	{
		public ReportHateLondonSplashViewModel ()
		{
		}

        public void ShowSpecialisedHelpViewModel()
        {
            ShowViewModel<SpecialisedHelpViewModel>();
        }
	}
}
