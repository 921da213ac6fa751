using Android.App;
using Cirrious.MvvmCross.Droid.Views;

namespace FenmeVia.UI.Droid
{
    /// <summary>
    /// With NoHistory the splash leaves the back stack, so back from the first screen never returns
    /// to it.
    /// </summary>
    [Activity(Label = "@string/ApplicationName", MainLauncher = true, NoHistory = true, Theme = "@android:style/Theme.NoTitleBar")]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }
    }
}
