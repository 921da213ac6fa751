/*
 * Sets up the MvvmCross application. Its constructor registers settings, localized text, core
 * services, the error system and the start object as singletons, in that order. Each service is
 * built eagerly, so a constructor that resolves another service needs that one registered by an
 * earlier call.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.ApplicationObjects;
using Cirrious.CrossCore;
using FenmeVia.Core.Services;
using FenmeVia.Core.Server;
using FenmeVia.Core.UploadManager.Services;
using FenmeVia.Core.Services.Reporting;
using Cirrious.MvvmCross.Plugins.PhoneCall.Droid;
using Cirrious.MvvmCross.Plugins.PhoneCall;
using Cirrious.MvvmCross.Localization;

namespace FenmeVia.Core
{
    public class WitnessApp : MvxApplication
    {
        public WitnessApp()
        {
            InitialiseApplicationSettings();
            InitialiseText();
            InitaliseServices();
            InitaliseErrorSystem();
            InitialiseStartNavigation();
        }

        private void InitialiseApplicationSettings()
        {
            Mvx.RegisterSingleton<IApplicationSettings>(new ApplicationSettings());
        }

        private void InitaliseErrorSystem()
        {
            // One instance is registered under both IErrorReporter and IErrorSource, so errors
            // reported through one interface are held by the same object the other exposes.
            var instance = new ErrorApplicationObject();
            Mvx.RegisterSingleton<IErrorReporter>(instance);
            Mvx.RegisterSingleton<IErrorSource>(instance);
        }

        private void InitaliseServices()
        {
            Mvx.RegisterSingleton<IValidationService>(new ValidationService());
            Mvx.RegisterSingleton<IMediaItemRepository>(new MediaItemRepository());
            Mvx.RegisterSingleton<IMediaSelectedItemsRepository>(new MediaSelectedItemsRepository());
            Mvx.RegisterSingleton<IServerHttpApiService>(new ServerHttpApiService());
            Mvx.RegisterSingleton<IUploadJobRepository>(new UploadJobRepository());
            Mvx.RegisterSingleton<IUploadManagerService>(new UploadManagerService());
            Mvx.RegisterSingleton<IReportFileSendService>(new ReportFileSendService());
            Mvx.RegisterSingleton<IReportPoliceSendService>(new ReportPoliceSendService());

            // The phone-call task comes from the plugin's Android namespace, so this registration
            // ties the core project to that platform implementation.
            Mvx.RegisterSingleton<IMvxPhoneCallTask>(new MvxPhoneCallTask());
        }

        private void InitialiseText()
        {
            var builder = new TextProviderBuilder();
            // Only the builder's TextProvider is registered; the builder itself is not kept.
            Mvx.RegisterSingleton<IMvxTextProvider>(builder.TextProvider);
        }

        protected void InitialiseStartNavigation()
        {
            var appStart = new StartApplicationObject();
            // MvvmCross resolves IMvxAppStart to decide the first screen.
            Mvx.RegisterSingleton<IMvxAppStart>(appStart);
        }
    }
}
