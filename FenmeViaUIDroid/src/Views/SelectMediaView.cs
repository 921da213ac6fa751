/*
 * Shows the media selection screen, kept in the back stack so it can be returned to.
 */
using Android.App;
using Cirrious.MvvmCross.Binding.BindingContext;
using FenmeVia.Core.ViewModels.Media;
using Android.Views;
using Android.Widget;

namespace FenmeVia.UI.Droid.Views
{
    [Activity(Label = "Select Items", Theme = "@android:style/Theme.NoTitleBar", NoHistory = false)]
    public class SelectMediaView : BaseView<SelectMediaViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SelectMedia);
        }


        protected override void OnResume()
        {
            base.OnResume();
            // On each resume the fields are refreshed first and the done button after them.
            ViewModel.UpdateFields();
            ViewModel.UpdateDoneButton();
        }
    }
}
