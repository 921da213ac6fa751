/*
 * Hosts the main screen as three tabs, each filled from a container view in the MainMenu layout,
 * and ties the location and network helpers to this activity's lifecycle. OnCreate fixes
 * orientation and keyboard mode, sets the title and starts the upload and user-info background
 * services. OnResume fills the static LocationManager and ConnectivityManager slots on first use
 * and starts location listening, which OnPause and the back button stop. Back sends the whole task
 * to the background instead of finishing the activity.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Droid.Views;
using FenmeVia.UI.Droid.Services;
using FenmeVia.Core.Services;
using Cirrious.CrossCore;
using Android.Content.PM;
using Android.Content;
using FenmeVia.Core;
using FenmeVia.Core.ViewModels.MainMenu;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.UploadManager;

namespace FenmeVia.UI.Droid.Views.MainMenu
{
	[Activity (Label = "@string/ApplicationActivityHeader", Theme = "@android:style/Theme.NoTitleBar")]
	public class MainMenuView : MvxTabActivity<MainMenuViewModel>
	{
		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			// Window settings are applied before base.OnCreate so they are in place before
			// MvvmCross attaches the view model and OnViewModelSet inflates the layout.
			RequestedOrientation = ScreenOrientation.SensorPortrait;
			Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
		    Window.SetSoftInputMode(SoftInput.AdjustResize);
			base.OnCreate (bundle);

            Title = Mvx.Resolve<IAppInfoService>().GetAppTitleAndVersion();

            // Both services run apart from this activity; calling StartService for a service that
            // is already running only delivers another start request to it and does not create a
            // second instance.
            StartUploadManagerService ();
            StartUserInfoUpdateService();
		}

        protected override void OnStart()
        {
            base.OnStart();
            // Cleared each time this activity becomes visible again.
            BackStackHelper.NavigatingToMainMenu = false;
        }

		protected override void OnResume ()
		{
			base.OnResume ();
			System.GC.Collect ();

			// The managers live in static fields shared across the app, so they are fetched from
			// the system only when a resume finds them still null.
			if(FenmeVia.UI.Droid.Services.LocationService.LocationManager == null)
			{
				FenmeVia.UI.Droid.Services.LocationService.LocationManager = (Android.Locations.LocationManager)GetSystemService(Context.LocationService);
			}

			if(NetworkService.ConnectivityManager == null)
			{
				NetworkService.ConnectivityManager = (Android.Net.ConnectivityManager)GetSystemService(Context.ConnectivityService);
			}

            // Paired with StopListening in OnPause, so this activity starts location updates on
            // each resume and stops them on each pause.
            Mvx.Resolve<ILocationService>().StartListening();
		}

        protected override void OnPause()
        {
            Mvx.Resolve<ILocationService>().StopListening();
            base.OnPause();
        }

		protected override void OnViewModelSet ()
		{
			SetContentView (Resource.Layout.MainMenu);
		
			// Our first Tab
			TabHost.TabSpec capTab = this.TabHost.NewTabSpec("capture");
			capTab.SetIndicator("Capture", this.Resources.GetDrawable(Resource.Drawable.capture_icon_242x374_tab));
			capTab.SetContent(Resource.Id.capture_LinearLayout_Container);
			this.TabHost.AddTab(capTab);
			
			// Our Second Tab
			TabHost.TabSpec describeTab = this.TabHost.NewTabSpec("describe");
			describeTab.SetIndicator("Describe", this.Resources.GetDrawable(Resource.Drawable.describe_icon_242x374_tab));
			describeTab.SetContent(Resource.Id.describe_LinearLayout_Container);
			this.TabHost.AddTab(describeTab);

			TabHost.TabSpec reportTab = this.TabHost.NewTabSpec("report");
			reportTab.SetIndicator("Report", this.Resources.GetDrawable(Resource.Drawable.report_icon_242x374_tab));
			reportTab.SetContent(Resource.Id.report_LinearLayout_Container);
			this.TabHost.AddTab(reportTab);

			// Runs after all three AddTab calls, so every tab indicator gets the same padding in
			// pixels: 10 left and right, 4 top, 6 bottom.
			for(int i=0;i<TabHost.TabWidget.ChildCount;i++) 
			{
				TabHost.TabWidget.GetChildAt(i).SetPadding(10, 4, 10, 6);
			}
		}

	    void StartUploadManagerService()
	    {
            Intent intent = new Intent(Android.App.Application.Context, typeof(AndroidUploadManagerService));
            StartService(intent);
	    }

        void StartUserInfoUpdateService()
        {
            Intent intent = new Intent(Android.App.Application.Context, typeof(UserInfoUpdaterService));
            StartService(intent);
        }

        public override void OnBackPressed()
        {
            Mvx.Resolve<ILocationService>().StopListening();
            // base.OnBackPressed is not called, so the activity is not finished; the task goes to
            // the background and reopens where it was.
            MoveTaskToBack(true);
        }
    
	}
}
