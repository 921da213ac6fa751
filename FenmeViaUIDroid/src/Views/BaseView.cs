using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core;
using FenmeVia.Core.ViewModels;

namespace FenmeVia.UI.Droid.Views
{
    public interface IBaseView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        TViewModel ViewModel { get; }
    }

    /// <summary>
    /// Base of the app's screens. While a screen is navigating back to the main menu, every
    /// screen that resumes on the way closes itself; the main menu clears the flag when it starts.
    /// </summary>
    public class BaseView<TViewModel> : MvxActivity<TViewModel>, IBaseView<TViewModel> where TViewModel : BaseViewModel
    {
        protected override void OnResume()
        {
            base.OnResume();
            if (BackStackHelper.NavigatingToMainMenu)
            {
                Finish();
            }
        }
    }
}
