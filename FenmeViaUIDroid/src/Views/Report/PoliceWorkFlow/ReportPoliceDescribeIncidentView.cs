/*
 * Police-workflow screen for setting the incident's date, time and the include-mobile option.
 * Button taps open dialogs by id via ShowDialog, and OnCreateDialog seeds them from
 * TimeAndDateOfIncident. The date and time callbacks write a new DateTime back to the view model,
 * replacing only the picked fields and carrying over the others, seconds included.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using FenmeVia.Core;
using FenmeVia.Core.Services;
using FenmeVia.Core.ViewModels.Describe;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.UI.Droid.Views.Report.PoliceWorkFlow
{
    [Activity(Label = "Report Details", Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportPoliceDescribeIncidentView
		: BaseView<ReportPoliceDescribeIncidentViewModel>
	{
		#region DatePicker

		/// <summary>
		/// Dialog ids handed to ShowDialog and switched on in OnCreateDialog; any two distinct
		/// values work.
		/// </summary>
		const int DATE_DIALOG_ID = 0;
		const int TIME_DIALOG_ID = 1;
		// named instace members
		Button pickDateButton;
		Button pickTimeButton;
		CheckBox includeMobileCheckBox;
		
		protected override void OnViewModelSet ()
		{
			SetContentView (Resource.Layout.ReportPoliceDescribeIncident);

			pickDateButton = FindViewById<Button> (Resource.Id.date_Button_PickDate);
			pickTimeButton = FindViewById<Button> (Resource.Id.time_Button);
			
			includeMobileCheckBox = FindViewById<CheckBox> (Resource.Id.includeMobile_CheckBox);

			pickDateButton.Click += (sender, args) => {
				ShowDialog (DATE_DIALOG_ID);
			};

			pickTimeButton.Click += (sender, args) => {
				ShowDialog (TIME_DIALOG_ID);
			};

			// Fires only on a change, so IncludeMobileNumber is not set from the box's starting
			// state.
			includeMobileCheckBox.CheckedChange += delegate(object sender, CompoundButton.CheckedChangeEventArgs args) {
				ViewModel.IncludeMobileNumber = args.IsChecked;
			};
		}

        /// <summary>
        /// The Activity calls this on the first ShowDialog for an id and keeps the dialog for later
        /// calls with that id.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG_ID:
                    // The picker takes a 0-based month, so DateTime month 12 (December) goes in as
                    // 11.
                    return new DatePickerDialog(this, OnDateSet, ViewModel.TimeAndDateOfIncident.Year,
                        ViewModel.TimeAndDateOfIncident.Month-1, ViewModel.TimeAndDateOfIncident.Day);
                case TIME_DIALOG_ID:
                    // The last argument false asks for the 12-hour display; the hour passed in
                    // stays 0–23.
                    return new TimePickerDialog(this, TimePickerCallback, ViewModel.TimeAndDateOfIncident.Hour,
                        ViewModel.TimeAndDateOfIncident.Minute, false);
            }
            // Unknown ids produce no dialog.
            return null;
        }
       
        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // e.Date already carries a 1-based month as a DateTime, so it is used as is; the time
            // of day is kept from the old value.
            ViewModel.TimeAndDateOfIncident = new DateTime(e.Date.Year, e.Date.Month, e.Date.Day,                 
                ViewModel.TimeAndDateOfIncident.Hour,ViewModel.TimeAndDateOfIncident.Minute,ViewModel.TimeAndDateOfIncident.Second);
        }

        void TimePickerCallback(object sender, TimePickerDialog.TimeSetEventArgs e)
        {
            // Replaces hour and minute only: a value of 18:45:10 with 07:15 picked becomes
            // 07:15:10 on the same date.
            ViewModel.TimeAndDateOfIncident = new DateTime(ViewModel.TimeAndDateOfIncident.Year,ViewModel.TimeAndDateOfIncident.Month,
                ViewModel.TimeAndDateOfIncident.Day, e.HourOfDay, e.Minute,ViewModel.TimeAndDateOfIncident.Second);
        }

		#endregion
	}
}
