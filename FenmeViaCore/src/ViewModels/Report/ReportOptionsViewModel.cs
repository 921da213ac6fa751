/*
 * Offers the report choices for a file. Only the police choice leads to another screen, opening
 * ReportPoliceViewModel as a general police report with no area.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Server.Enums;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.Core.ViewModels.Report
{
    public class ReportOptionsViewModel : BaseFenmeViaViewModel
    {
        private string _fileName;

        /// <summary>
        /// The file name is kept; the police report opens as a general police report.
        /// </summary>
        public void Init(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Option1 to Option3 alias the personal, police and public commands. They return new
        /// commands on each read, since the aliased properties build a fresh MvxCommand every time.
        /// </summary>
        public IMvxCommand Option1Command { get { return PersonalReportCommand; } }
        public IMvxCommand Option2Command { get { return PoliceReportCommand; } }
        public IMvxCommand Option3Command { get { return PublicReportCommand; } }

        public IMvxCommand PersonalReportCommand { get { return new MvxCommand(() => ReportError("TODO")); } }
        public IMvxCommand PoliceReportCommand { get { return new MvxCommand(() => ShowViewModel<ReportPoliceViewModel>(new { policeReportType = PoliceReportType.Police, policeAreaEnum = PoliceAreaEnum.None })); } }
        public IMvxCommand PublicReportCommand { get { return new MvxCommand(() => ReportError("TODO")); } }
    }
}
