/*
 * Activity that shows the Terms layout once its view model is attached; there is no other
 * behaviour.
 */
using Android.App;
using FenmeVia.Core.ViewModels.MainMenu.About;

namespace FenmeVia.UI.Droid.Views.MainMenu.About
{
    [Activity(
        Label = "Terms",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class TermsView : BaseView<TermsViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.Terms);
        }
    }
}
