/*
 * Sussex splash screen; it adds nothing, so all behaviour comes from
 * BaseReportHateSplashViewModel.
 */
using Cirrious.MvvmCross.ViewModels;

namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    public class ReportHateSussexSplashViewModel : BaseReportHateSplashViewModel
    {
	    public ReportHateSussexSplashViewModel ()
	    {
	    }
    }
}
