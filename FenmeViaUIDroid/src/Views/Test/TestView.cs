/*
 * Shows the TestView layout for a TestViewModel once MvvmCross has set the view model, and also
 * declares IBaseView over the same view model type.
 */
using Android.App;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Widget;
using Cirrious.MvvmCross.Droid.Views;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.ViewModels;
using FenmeVia.Core.ViewModels.Test;

namespace FenmeVia.UI.Droid.Views.Test
{
    [Activity(Label = "Test Functions", Theme = "@android:style/Theme.NoTitleBar")]			
    public class TestView : MvxActivity<TestViewModel>, IBaseView<TestViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView (Resource.Layout.TestView);
        }
    }
}
