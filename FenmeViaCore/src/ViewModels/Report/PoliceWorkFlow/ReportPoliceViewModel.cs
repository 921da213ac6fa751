/*
 * Collects the first part of a police or hate report: crime type, hate type and whether the user
 * is a victim or a witness. Init receives the report type and area from navigation and rebuilds
 * both choice lists, because the constructor built them before those values were set.
 * LocationCommand validates, stores a new ReportPolice with the selected media attached on the
 * shared send service, and hands over to the map coordinator. The preview view model later reads
 * that stored report.
 */
using System.Collections.Generic;
using System.Linq;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Server.Enums;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using FenmeVia.Core.Models.Reporting;
using System;

namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    public class ReportPoliceViewModel : BaseReportViewModel
    {
        /// <summary>
        /// Builds the lists with the default report type, so the heading and hate selection match
        /// that value until Init runs.
        /// </summary>
        public ReportPoliceViewModel()
        {

            GenerateCrimeTypeInfo();

            GenerateHateTypeInfo();


        }

        public void Init(PoliceReportType policeReportType, PoliceAreaEnum policeAreaEnum)
        {
            Mvx.Trace("ReportPoliceViewModel - {0} {1}", policeReportType, policeAreaEnum);
            _policeReportType = policeReportType;
            _policeArea = policeAreaEnum;
            GenerateCrimeTypeInfo();
            GenerateHateTypeInfo();
        }

        /// <summary>
        /// Lists every crime type except Other, sorted by display text Str, then appends Other so
        /// it is always last whatever its text.
        /// </summary>
        private void GenerateCrimeTypeInfo()
        {
            IEnumerable<CrimeTypeEnum> list = Enum.GetValues(typeof(CrimeTypeEnum)).Cast<CrimeTypeEnum>();

            _crimeTypes = new List<EnumStrViewModel>();

            foreach (CrimeTypeEnum crimeTypeEnum in list)
            {
                if (crimeTypeEnum == CrimeTypeEnum.Other) continue;

                _crimeTypes.Add(new EnumStrViewModel(crimeTypeEnum));
            }

            _crimeTypes = _crimeTypes.OrderBy(e => e.Str).ToList();
            _crimeTypes.Add(new EnumStrViewModel(CrimeTypeEnum.Other));
        }

        /// <summary>
        /// Builds the hate list from all values except None and Other, sorted by Str, then adds
        /// Other last. A Police report also gets None inserted at the top and selected. Any other
        /// report type has no None entry and starts on AntiMuslim. First() throws if nothing
        /// matches, so AntiMuslim must stay an ordinary enum value that reaches the default branch.
        /// </summary>
        private void GenerateHateTypeInfo()
        {
            IEnumerable<HateTypeEnum> list = Enum.GetValues(typeof(HateTypeEnum)).Cast<HateTypeEnum>();
            _hateTypes = new List<EnumStrViewModel>();

            foreach (HateTypeEnum hateTypeEnum in list)
            {
                switch (hateTypeEnum)
                {
                    case HateTypeEnum.None:
                        break;
                    case HateTypeEnum.Other:
                        break;
                    default:
                        var hateTypeModel = new EnumStrViewModel(hateTypeEnum);
                        _hateTypes.Add(hateTypeModel);
                        break;
                }
            }

            _hateTypes = _hateTypes.OrderBy(e => e.Str).ToList();
            _hateTypes.Add(new EnumStrViewModel(HateTypeEnum.Other));


            if (_policeReportType == PoliceReportType.Police)
            {
                _hateTypes.Insert(0, new EnumStrViewModel(HateTypeEnum.None));
                HateType = _hateTypes.Where(e => (HateTypeEnum)e.Area == HateTypeEnum.None).First();
                HateHeadingText = "Was this a hate crime?";
            }
            else
            {
                HateType = _hateTypes.Where(e => (HateTypeEnum)e.Area == HateTypeEnum.AntiMuslim).First();
                HateHeadingText = "Incident motivation";
            }
        }

        private string _hateHeadingText;
        public string HateHeadingText
        {
            get { return _hateHeadingText; }
            set
            {
                _hateHeadingText = value;
                RaisePropertyChanged(() => HateHeadingText);
            }
        }

        private EnumStrViewModel _crimeType;
        public EnumStrViewModel CrimeType
        {
            get { return _crimeType; }
            set
            {
                _crimeType = value;
                RaisePropertyChanged(() => CrimeType);
            }
        }



        private List<EnumStrViewModel> _crimeTypes;
        public List<EnumStrViewModel> CrimeTypes
        {
            get { return _crimeTypes; }
        }

        private EnumStrViewModel _hateType;
        public EnumStrViewModel HateType
        {
            get { return _hateType; }
            set
            {
                _hateType = value;
                RaisePropertyChanged(() => HateType);
            }
        }

        private List<EnumStrViewModel> _hateTypes;
        public List<EnumStrViewModel> HateTypes
        {
            get { return _hateTypes; }
        }

        private PoliceReportType _policeReportType;
        public PoliceReportType PoliceReportType
        {
            get { return _policeReportType; }
        }

        private PoliceAreaEnum _policeArea;
        public PoliceAreaEnum PoliceArea
        {
            get { return _policeArea; }
        }

        //Victim or witness properties

        private bool _isVictim;
        /// <summary>
        /// Victim and witness are kept opposite: when setting one leaves both equal, the other is
        /// set to the inverse. For example, setting IsVictim true while IsWitness is true sets
        /// IsWitness false; that nested set sees the flags differ and stops. Both start false,
        /// which Validate rejects.
        /// </summary>
        public bool IsVictim
        {
            get { return _isVictim; }
            set
            {
                _isVictim = value;
                RaisePropertyChanged(() => IsVictim);
                if (IsWitness == IsVictim)
                {
                    IsWitness = !IsVictim;
                }
            }
        }

        private bool _isWitness;
        public bool IsWitness
        {
            get { return _isWitness; }
            set
            {
                _isWitness = value;
                RaisePropertyChanged(() => IsWitness);
                if (IsVictim == IsWitness)
                {
                    IsVictim = !IsWitness;
                }
            }
        }


        public IMvxCommand LocationCommand
        {
            get
            {
                return new MvxCommand(DoLocation);
            }
        }

        /// <summary>
        /// Runs only when Validate passes. It reads CrimeType.Area and HateType.Area, so both
        /// selections must be set first; GenerateHateTypeInfo always sets HateType. The new report
        /// replaces any earlier one on the send service.
        /// </summary>
        private void DoLocation()
        {

            if (Validate())
            {

                ReportPoliceSendService.ReportPolice =
                    new ReportPolice
                    {
                        CrimeType = (CrimeTypeEnum)CrimeType.Area,
                        HateType = (HateTypeEnum)HateType.Area,
                        VictimOrWitness = (IsVictim) ? VictimOrWitnessEnum.Victim : VictimOrWitnessEnum.Witness,
                        PoliceArea = PoliceArea,
                        PoliceReportType = PoliceReportType
                    };

                // Each selected entry is looked up again by path in MediaItemRepository, and the
                // repository's media item is what gets attached to the report.
                var selectedMediaItems = MediaSelectedItemsRepository.GetAll().ToList();

                selectedMediaItems.ForEach(m => ReportPoliceSendService.ReportPolice.EvidenceMediaItems.Add(MediaItemRepository.GetByPath(m.Path)));

                // Navigation continues through the map coordinator, which is told the request came
                // from the police report flow.
                Mvx.Resolve<IMapCoordinatorService>().DirectToMap(MapsCoordinatorLoadedFromType.ReportPolice);
            }
        }

      

        //Select media section

        public IMvxCommand SelectMediaCommand { get { return new MvxCommand(DoSelectMediaCommand); } }

        private void DoSelectMediaCommand()
        {
            ShowViewModel<FenmeVia.Core.ViewModels.Media.SelectMediaViewModel>();
        }



		/// <summary>
		/// HateSupport reports open the hate help page; every other type opens the police help
		/// page.
		/// </summary>
		public IMvxCommand HelpCommand { get { return new MvxCommand(() => {
			if (_policeReportType == PoliceReportType.HateSupport)
			{
				ShowGeneralHelp("ReportHateHelpViewModel");
			}
			else
			{
				ShowGeneralHelp("ReportPoliceHelpViewModel");
			}
		} ); } }

        /// <summary>
        /// A witness must attach at least one media item, but a victim may send without evidence.
        /// The second check catches the initial state where neither flag is set.
        /// </summary>
        public override bool Validate()
        {
            if (IsWitness && MediaSelectedItemsRepository.GetNumItems() == 0)
            {
                ReportError("You must select evidence to send.");
                return false;
            }

            if (!IsWitness & !IsVictim)
            {
                ReportError("Please select either victim or witness.");
                return false;
            }

            return true;
        }

    }
}
