/*
 * Lets the user pick a police area and start a hate-crime report. The constructor wraps each
 * PoliceAreaEnum value in an EnumStrViewModel, whose Str is the enum's description text and whose
 * ToString returns it, which gives a bindable list. ReportToPoliceCommand reads the selected
 * PoliceArea and casts its Area back to PoliceAreaEnum. It then reports an error for None, or
 * opens the London or Sussex splash view model with report type HateSupport and the chosen area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.ViewModels.Help;
using FenmeVia.Core.Server.Enums;

namespace FenmeVia.Core.ViewModels.Report.PoliceWorkFlow
{
    public class EnumStrViewModel : MvxViewModel

    {
	    string _str;
		public EnumStrViewModel (Enum area)
		{
		    Area = area;
			// GetDescriptionFromEnumValue is an extension on Enum, and its text, not the member
			// name, is what the picker shows.
			Str = area.GetDescriptionFromEnumValue();
		}
	
		public string Str {
			get { return _str; }
            set {
                _str = value;
                RaisePropertyChanged(() => Str);
            }
		}

        Enum _area;

        public Enum Area
        {
            get { return _area; }
            set {
                _area = value;
                RaisePropertyChanged(() => Area);
            }
        }

	    public override string ToString()
		{
			return this.Str;
		}
	}

    public class ReportHateOptionsViewModel : BaseFenmeViaViewModel
    {
        EnumStrViewModel _policeArea;
        List<EnumStrViewModel> _policeAreas;

        public ReportHateOptionsViewModel()
        {
			// Enum.GetValues orders the members by their underlying values, so None sits wherever
			// its numeric value places it.
			var types = Enum.GetValues (typeof(PoliceAreaEnum)).Cast<PoliceAreaEnum>();
			var list = new List<EnumStrViewModel> ();
			foreach (var t in types) {
				list.Add (new EnumStrViewModel(t));
			}
			_policeAreas = list;
        }

        public EnumStrViewModel PoliceArea
        {
            get { return _policeArea; }
            set { _policeArea = value; RaisePropertyChanged(() => PoliceArea); }
        }

        public List<EnumStrViewModel> PoliceAreas
        {
            get { return _policeAreas; }
        }

        public IMvxCommand ReportToPoliceCommand
        {
            get
            {
                return new MvxCommand(() =>
                                          {
				                              // A selection is required: PoliceArea starts null,
				                              // and reading .Area on null throws. An area outside
				                              // the three listed cases makes the command do
				                              // nothing.
				                              PoliceAreaEnum policeAreaEnum = ( PoliceAreaEnum )PoliceArea.Area;
                                              switch (policeAreaEnum)
                                              {
											  case PoliceAreaEnum.None:
													ReportError("This feature is only supported in the listed areas. Please select an area.");
                                                      break;
                                                  case PoliceAreaEnum.London:
                                                      // The member policeAreaEnum takes its name from the
                                                      // local variable, which matches the Init parameter
                                                      // name in BaseReportHateSplashViewModel.
                                                      ShowViewModel<ReportHateLondonSplashViewModel>(new { policeReportType = PoliceReportType.HateSupport, policeAreaEnum });
                                                      break;
                                                  case PoliceAreaEnum.Sussex:
                                                      ShowViewModel<ReportHateSussexSplashViewModel>(new { policeReportType = PoliceReportType.HateSupport, policeAreaEnum });
                                                      break;
                                              }
                                          });
            }
        }

        public IMvxCommand HelpCommand
		{
            // Opens general help with the key "ReportHateHelpViewModel".
            get { return new MvxCommand(() => ShowGeneralHelp("ReportHateHelpViewModel")); }
		}

    }
}
