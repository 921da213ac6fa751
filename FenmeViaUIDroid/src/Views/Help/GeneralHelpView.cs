/*
 * Activity that shows the general help layout once its view model is attached; there is no other
 * behaviour.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Help;

namespace FenmeVia.UI.Droid.Views.Help
{
    [Activity(
        Label = "Help",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class GeneralHelpView : BaseView<GeneralHelpViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.GeneralHelp);
        }
    }
}
