/*
 * Holds the fields of an incident description form: phone number, incident time and its formatted
 * copy, description and whether to include the mobile number. Each field raises property-changed
 * so bound views update. The constructor prefills the phone number from application settings and
 * the time with now. Validate rejects a null or empty description and reports the base class's
 * validation error.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Services;
using System.Timers;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.MvvmCross.Views;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.ViewModels.DescribeOrReport;

namespace FenmeVia.Core.ViewModels.Describe
{
	public class BaseDescribeViewModel
		: BaseFenmeViaViewModel
	{
		private string	_phoneNumber;
		private DateTime _timeAndDateOfIncident;
		private string _timeAndDateOfIncidentStr;
		private string _incidentDescription;
	    private bool _includeMobileNumber;

		public BaseDescribeViewModel()
		{
			PhoneNumber = ApplicationSettings.PhoneNumber;
			// Now is not in the future, so this first assignment passes the setter's check and
			// also fills the formatted string.
			TimeAndDateOfIncident = DateTime.Now;

		}

		public string PhoneNumber
		{
			get { return _phoneNumber; }
			set
			{
				_phoneNumber = value;
				RaisePropertyChanged(() => PhoneNumber);
			}
		}

		public DateTime TimeAndDateOfIncident
		{
			get { return _timeAndDateOfIncident; }
			set 
			{
				// Only times up to now are taken; a future time is silently ignored and the
				// previous value kept.
				if (value <= DateTime.Now)
				{
					_timeAndDateOfIncident = value;
					// The "g" format gives the current culture's short date and short time without
					// seconds, and the string is refreshed only here, through accepted times.
					TimeAndDateOfIncidentStr = _timeAndDateOfIncident.ToString ("g");
                    RaisePropertyChanged(() => TimeAndDateOfIncident);
				}
			}
		}

		public string TimeAndDateOfIncidentStr
		{
			get { return _timeAndDateOfIncidentStr; }
			set 
			{
				_timeAndDateOfIncidentStr = value; 
				RaisePropertyChanged(() => TimeAndDateOfIncidentStr);
			}
		}

		public string IncidentDescription
		{
			get { return _incidentDescription; }
			set 
			{
				_incidentDescription = value; 
				RaisePropertyChanged(() => IncidentDescription);
			}
		}

	    public bool IncludeMobileNumber
	    {
	        get { return _includeMobileNumber; }
	        set
	        {
	            _includeMobileNumber = value;
	            RaisePropertyChanged(() => IncludeMobileNumber);
	        }
	    }


	    protected override bool Validate()
		{
            if (string.IsNullOrEmpty(IncidentDescription)) {
				ReportError (_validationFailError);
				return false;
			}
			return true;
		}

	}
}
