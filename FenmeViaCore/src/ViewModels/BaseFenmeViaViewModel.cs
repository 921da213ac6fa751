/*
 * Base view model that gives subclasses services resolved from the Mvx container each time they
 * are read. It also offers a command that phones the police and a Validate hook that accepts
 * everything unless a subclass overrides it.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.PhoneCall;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Services;
using FenmeVia.Core.Services.Reporting;

namespace FenmeVia.Core.ViewModels
{
    public class BaseFenmeViaViewModel : BaseViewModel
    {
        protected string _validationFailError = string.Empty;
        public BaseFenmeViaViewModel()
        { }
		
		/// <summary>
		/// Resolved on each access and not cached; the other service properties work the same way.
		/// </summary>
		protected IApplicationSettings ApplicationSettings
        {
            get { return Mvx.Resolve<IApplicationSettings>(); }
        }

        protected IReportFileSendService ReportFileSendService
        {
            get { return Mvx.Resolve<IReportFileSendService>(); }
        }
		
		protected IReportPoliceSendService ReportPoliceSendService
        {
            get { return Mvx.Resolve<IReportPoliceSendService>(); }
        }
		
		protected INetworkService NetworkService
        {
            get { return Mvx.Resolve<INetworkService>(); }
        }
		
		protected ILocationService LocationService
        {
            get { return Mvx.Resolve<ILocationService>(); }
        }	

        public IMvxCommand CallPoliceCommand
        {
            get {
                // Each read builds a new command that wraps DoCallPolice.
                return new MvxCommand(DoCallPolice);
            }
        }

        protected virtual bool Validate()
        {
            // Subclasses override this to add their own checks.
            return true;
        }		
		
		protected void DoCallPolice()
        {			
            var phoneCallTask = Mvx.Resolve<IMvxPhoneCallTask>();
            // Calls the emergency number with the display name "Police".
            phoneCallTask.MakePhoneCall("Police", Constants.EmergencyNumber);
        }
    }
}
