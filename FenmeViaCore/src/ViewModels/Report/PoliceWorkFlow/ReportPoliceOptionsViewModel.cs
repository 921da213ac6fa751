/*
 * Offers the first choices of the police workflow: dial the emergency number, start a general
 * police report, open hate-crime options or show help. Each command getter builds a new MvxCommand
 * on every read.
 */
using System;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Server.Enums;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    public class ReportPoliceOptionsViewModel : BaseReportViewModel
    {
        public IMvxCommand EmergencyCallCommand { get { return new MvxCommand(DoEmergencyCall); } }

        private void DoEmergencyCall()
        {
            MakePhoneCall(String.Empty, FenmeVia.Core.Constants.EmergencyNumber);
        }

        /// <summary>
        /// MvvmCross matches the anonymous object's property names to the parameters of
        /// ReportPoliceViewModel.Init, so these names must stay in step with it.
        /// </summary>
        public IMvxCommand ReportToPoliceCommand { get { return new MvxCommand(() => ShowViewModel<ReportPoliceViewModel>(new { policeReportType = PoliceReportType.Police, policeAreaEnum = PoliceAreaEnum.None })); } }

        public IMvxCommand ReportHateCrimeCommand { get { return new MvxCommand(() => ShowViewModel<ReportHateOptionsViewModel>()); } }

        public IMvxCommand HelpCommand { get { return new MvxCommand(() => ShowGeneralHelp("ReportPoliceHelpViewModel")); } }

        public override bool Validate()
        {
            return true;
        }
    }
}
