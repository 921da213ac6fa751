/*
 * Activity that shows the How layout for the how-it-works view model once that view model is
 * attached.
 */
using Android.App;
using FenmeVia.Core.ViewModels.MainMenu.About;

namespace FenmeVia.UI.Droid.Views.MainMenu.About
{
    [Activity(
        Label = "How It Works",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class HowItWorksView : BaseView<HowItWorksViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.How);
        }
    }
}
