using System;
using Android.Content;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Server;
using FenmeVia.Core.Services;
using FenmeVia.UI.Droid.Bindings;
using FenmeVia.UI.Droid.Services;

namespace FenmeVia.UI.Droid
{
    /// <summary>
    /// Creates the app and registers the Android side's services. Reported errors are shown as a
    /// toast on the screen in front.
    /// </summary>
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext)
            : base(applicationContext)
        {
        }

        protected override MvxApplication CreateApp()
        {
            // If set and non-empty, this variable replaces the production base URL before the app
            // is created; otherwise the default stays.
            var baseUrl = Environment.GetEnvironmentVariable("FENMEVIA_BASE_URL");
            if (!string.IsNullOrEmpty(baseUrl))
            {
                RestEndPoints.ProductionBaseUrl = baseUrl;
            }
            return new WitnessApp();
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);
            // Layouts can bind the name "PoliceAreaHateSplash" on an ImageButton; other view types
            // are not covered.
            registry.RegisterCustomBindingFactory<ImageButton>("PoliceAreaHateSplash", button => new PoliceAreaHateSplashBinding(button));
        }

        /// <summary>
        /// Runs after the base setup, so core services such as IErrorSource can already be resolved
        /// here.
        /// </summary>
        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();
            Mvx.RegisterSingleton<ILocationService>(new LocationService(Constants.LastRecentPositionTimeSpan));
            Mvx.RegisterSingleton<IExifExtractor>(new ExifExtractorService());
            Mvx.RegisterSingleton<IMetadataExtractorService>(new MetadataExtractorService());
            // The manager is static and must be set before anything calls NetworkService; until
            // then it reports no network.
            NetworkService.ConnectivityManager = (Android.Net.ConnectivityManager)ApplicationContext.GetSystemService(Context.ConnectivityService);
            Mvx.RegisterSingleton<INetworkService>(new NetworkService());
            Mvx.RegisterSingleton<IAppInfoService>(new AppInfoService());
            Mvx.RegisterSingleton<IPhoneSettingsService>(new PhoneSettingsService());
            Mvx.RegisterSingleton<ISecureStorageService>(new SecureStorageService());
            Mvx.RegisterSingleton<IMessageDisplay>(new MessageDisplay());
            Mvx.RegisterSingleton<IMapCoordinatorService>(new MapCoordinatorService());

            // An error reported while no activity is in front, as between screens, is dropped with
            // no toast.
            Mvx.Resolve<IErrorSource>().ErrorReported += (sender, e) =>
            {
                var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                if (activity != null)
                {
                    Toast.MakeText(activity, e.Message, ToastLength.Long).Show();
                }
            };
        }
    }
}
