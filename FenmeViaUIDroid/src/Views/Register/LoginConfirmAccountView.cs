/*
 * Activity titled Authorize that inflates the LoginConfirmAccountView layout for its view model,
 * with no other code.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Register;

namespace FenmeVia.UI.Droid.Views.Register
{
    [Activity(Label = "Authorize", Theme = "@android:style/Theme.NoTitleBar")]
    public class LoginConfirmAccountView : BaseView<LoginConfirmAccountViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.LoginConfirmAccountView);
        }
    }
}
