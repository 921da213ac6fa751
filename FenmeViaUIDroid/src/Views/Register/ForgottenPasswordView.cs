/*
 * Activity that inflates the forgotten password layout for its view model and adds no other code.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Register;

namespace FenmeVia.UI.Droid.Views.Register
{
    [Activity(Theme = "@android:style/Theme.NoTitleBar", Label = "Forgotten Password")]
    public class ForgottenPasswordView : BaseView<ForgottenPasswordViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.ForgottenPasswordView);
        }
    }
}
