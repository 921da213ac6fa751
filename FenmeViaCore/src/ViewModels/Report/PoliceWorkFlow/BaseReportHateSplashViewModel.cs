/*
 * Base for the area-specific hate-report splash screens. Init receives the report type and police
 * area as navigation values and stores both, plus the area's enum name as a string. It also picks
 * the splash text: one text for London, another for Sussex, and null for any other area. Read-only
 * properties expose these values to the view, and ContinueNextScreenCommand forwards the same
 * report type and area to ReportPoliceViewModel.
 */
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Server;
using FenmeVia.Core.Server.Enums;

namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    public class BaseReportHateSplashViewModel : BaseFenmeViaViewModel
    {
        PoliceReportType _policeReportType;
        PoliceAreaEnum _policeArea;
        string _policeAreaStr;
        string _splashText;

	    public BaseReportHateSplashViewModel()
	    {
	    }

        /// <summary>
        /// MvvmCross calls Init after construction with the navigation values; until then every
        /// property holds its default.
        /// </summary>
        public void Init(PoliceReportType policeReportType, PoliceAreaEnum policeAreaEnum)
        {
            _policeReportType = policeReportType;
            _policeArea = policeAreaEnum;
            // ToString gives the enum member name, such as "London", not a description text.
            _policeAreaStr = policeAreaEnum.ToString();

            if (_policeArea == PoliceAreaEnum.London )
            {
                _splashText = "As part of the Mayor’s policy of zero tolerance of hate crime, this service enables Londoners to get confidential help from Victim Support and the following specialist organisations:\n\nCST: anti-semitic hate\nGALOP: anti-LGBT hate\nTell MAMA: anti-muslim hate\nTMG: other racist & religious hate";
            }
			else if (_policeArea == PoliceAreaEnum.Sussex) {
				_splashText = "This service enables all victims and witnesses of hate crime in Sussex to access specialist support, whether or not they choose to report to the police at this time.\n\nYour report will be dealt with by the independent charity Victim Support. Where the incident is in Brighton & Hove, it will also go to the City Council's Community Safety Team. These services will keep your details confidential.\n\n\nTAP TO ENTER";
            }
        }

        public PoliceReportType PoliceReportType
        {
            get { return _policeReportType; }
        }

        public PoliceAreaEnum PoliceArea
        {
            get { return _policeArea; }
        }

        public string PoliceAreaStr
        {
            get { return _policeAreaStr; }
        }

        public string SplashText
        {
            get { return _splashText; }
        }

        public IMvxCommand ContinueNextScreenCommand
        {
            get
            {
                return new MvxCommand(ContinueNextScreen);
            }
        }

        private void ContinueNextScreen()
        {
            // The anonymous member names policeReportType and policeAreaEnum must match the
            // parameter names of the target's Init for MvvmCross to pass the values through.
            ShowViewModel<ReportPoliceViewModel>(new { policeReportType = PoliceReportType, policeAreaEnum = PoliceArea });
        }
    }
}
