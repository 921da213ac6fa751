/*
 * Shows the login form, lets the keyboard's Done action on the password field run the login
 * command, underlines the register label and restores the view model on every resume.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.BindingContext;
using FenmeVia.Core.ViewModels.Register;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.UI.Droid.Views.Register
{
    [Activity(Theme = "@android:style/Theme.NoTitleBar", Label = "Register")]			
	public class LoginView : BaseView<LoginViewModel>
	{
		protected override void OnViewModelSet ()
		{
			SetContentView (Resource.Layout.Login);

		    var password = FindViewById<EditText>(Resource.Id.login_password);
            // Pressing Done on the password field's keyboard runs LoginCommand directly.
            password.SetOnEditorActionListener(new GeneralOnEditorActionListener { OnDone = () => ViewModel.LoginCommand.Execute() });

		    var register = FindViewById<TextView>(Resource.Id.register_label);
			// OR-ing in the underline flag keeps the label's other paint flags.
			register.PaintFlags = register.PaintFlags | PaintFlags.UnderlineText;
		    Title = Mvx.Resolve<IAppInfoService>().GetAppTitleAndVersion();		
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			// Runs after base.OnResume on every return to this screen, not only on first creation.
			ViewModel.Restore ();
		}


	}
}
