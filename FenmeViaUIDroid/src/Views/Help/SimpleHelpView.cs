/*
 * Activity that inflates the simple help layout for its view model and adds no code of its own.
 */
using Android.App;
using FenmeVia.Core.ViewModels.Help;

namespace FenmeVia.UI.Droid.Views.Help
{
    [Activity(Label = "Help", Theme = "@android:style/Theme.NoTitleBar")]
    public class SimpleHelpView : BaseView<SimpleHelpViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SimpleHelpView);
        }
    }
}
