/*
 * Registration screen that runs the register command on the email field's keyboard Done action,
 * titles itself from the app info service and restores view model state on resume.
 */
using Android.App;
using Android.Widget;
using FenmeVia.Core;
using Cirrious.CrossCore;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.ViewModels.Register;
using Android.Views.InputMethods;
using Android.Runtime;
using Android.Graphics;

namespace FenmeVia.UI.Droid.Views.Register
{
    [Activity(Theme = "@android:style/Theme.NoTitleBar", Label = "Register")]
    public class RegisterView : BaseView<RegisterViewModel>
    {
        protected override void OnViewModelSet()
        { 
            SetContentView(Resource.Layout.RegisterView);

			var emailAddressEditText = FindViewById<EditText>(Resource.Id.emailAddressEditText);

			emailAddressEditText.SetOnEditorActionListener (new GeneralOnEditorActionListener {OnDone = () => ViewModel.RegisterCommand.Execute ()});

        	// Mvx.Resolve looks the service up in the IoC container here, so it must be registered
        	// before the view model is set.
        	Title = Cirrious.CrossCore.Mvx.Resolve<IAppInfoService>().GetAppTitleAndVersion();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Restore runs on every resume, including a return from another activity, not only on
            // first display.
            ViewModel.Restore();
        }

		void RegisterClick()
		{
			ViewModel.RegisterCommand.Execute();
		}
	}
}
