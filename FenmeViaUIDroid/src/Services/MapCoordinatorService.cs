using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.Server.Enums;
using FenmeVia.Core.Services.Reporting;
using FenmeVia.Core.ViewModels.Report.FileWorkFlow;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.UI.Droid.Services
{
    /// <summary>
    /// Takes a report to the map for its location, and from the map on to describing the incident.
    /// </summary>
    public class MapCoordinatorService : IMapCoordinatorService
    {
        /// <summary>
        /// The source type travels as its name in the "LoadedFrom" extra, so the map screen must
        /// parse that same string back to the enum.
        /// </summary>
        public void DirectToMap(MapsCoordinatorLoadedFromType mapsCoordinatorLoadedFromType)
        {
            var intent = new Intent(Application.Context, typeof(SampleMapActivity));
            intent.PutExtra("LoadedFrom", mapsCoordinatorLoadedFromType.ToString());
            Application.Context.StartActivity(intent);
        }

        /// <summary>
        /// Writes the location onto the report held by the matching send service before its
        /// describe-incident screen opens; any other source type does nothing.
        /// </summary>
        public void DirectFromMap(MapsCoordinatorLoadedFromType mapsCoordinatorLoadedFromType, GeoLocation geoLocation)
        {
            switch (mapsCoordinatorLoadedFromType)
            {
                case MapsCoordinatorLoadedFromType.ReportFile:
                    Mvx.Resolve<IReportFileSendService>().ReportFile.GeoLocation = geoLocation;
                    Show(typeof(ReportFileDescribeIncidentViewModel));
                    break;
                case MapsCoordinatorLoadedFromType.ReportPolice:
                    Mvx.Resolve<IReportPoliceSendService>().ReportPolice.GeoLocation = geoLocation;
                    Show(typeof(ReportPoliceDescribeIncidentViewModel));
                    break;
            }
        }

        /// <summary>
        /// The view model is shown with no parameters, so it must read its report from the send
        /// service.
        /// </summary>
        private static void Show(System.Type viewModelType)
        {
            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest(viewModelType, null));
        }
    }
}
