/*
 * Shows the ConfirmAccount layout once MvvmCross has attached the view model, with no further
 * behaviour of its own.
 */
using Android.App;
using Cirrious.MvvmCross.Binding.BindingContext;
using FenmeVia.Core.ViewModels.Register;

namespace FenmeVia.UI.Droid.Views.Register
{
    [Activity(Label = "Authorize", Theme = "@android:style/Theme.NoTitleBar")]
    public class ConfirmAccountView : BaseView<ConfirmAccountViewModel>
	{
		protected override void OnViewModelSet ()
		{
			SetContentView (Resource.Layout.ConfirmAccount);
		}

	}
}
