/*
 * Activity that shows the account layout once its view model is attached; AdjustPan pans the
 * window so the focused field stays above the soft keyboard.
 */
using Android.App;
using FenmeVia.Core.ViewModels.MainMenu.Account;

namespace FenmeVia.UI.Droid.Views.MainMenu.Account
{
    [Activity(
        Label = "Account",
        Theme = "@android:style/Theme.NoTitleBar",
        WindowSoftInputMode = Android.Views.SoftInput.AdjustPan)]
    public class AccountView : BaseView<AccountViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.AccountView);
        }
    }
}
