/*
 * Activity that shows the Ipr layout once its view model is attached; there is no other behaviour.
 */
using Android.App;
using FenmeVia.Core.ViewModels.MainMenu.About;

namespace FenmeVia.UI.Droid.Views.MainMenu.About
{
    [Activity(
        Label = "IPR",
        Theme = "@android:style/Theme.NoTitleBar")]
    public class IPRView : BaseView<IPRViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.Ipr);
        }
    }
}
