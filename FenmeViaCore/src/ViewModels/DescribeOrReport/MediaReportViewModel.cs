/*
 * Choice screen for a captured media file. Init looks up that file's record by path. Its commands
 * then open one of three screens: the file report screen with the record's path, the police report
 * screen with no media attached, or the hate crime options screen. Another command starts a phone
 * call to the emergency number.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.Server.Enums;
using FenmeVia.Core.ViewModels.Report.FileWorkFlow;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.Core.ViewModels.DescribeOrReport
{
    public class MediaReportViewModel
        : BaseFenmeViaViewModel
    {
	    private MediaItem _existingMediaItem;

	    public void Init(string fileName)
	    {
		    // A null or empty name leaves ExistingMediaItem null, and the file report then
		    // receives the empty string as its path.
		    if (!string.IsNullOrEmpty(fileName))
		    {
			    _existingMediaItem = MediaItemRepository.GetByPath (fileName);
		    }
	    }

	    public MediaItem ExistingMediaItem
	    {
		    get { return _existingMediaItem; }
	    }

		public IMvxCommand FileCommand
		{
			get
			{
                return new MvxCommand(
				() => 
					DoFile());
			}
		}

		private void DoFile()
		{
            ShowViewModel<ReportFileViewModel>(new { mediaItemPath = MediaItemPathToPassToReport });
		}

		public IMvxCommand PoliceCommand
		{
			get
			{
				return new MvxCommand(
				() =>
					DoPolice());
			}
		}

		public IMvxCommand ReportHateCrimeCommand
		{
		    get
		    {
		        return new MvxCommand(
		            () => ShowViewModel<ReportHateOptionsViewModel>());
		    }
		}

        private void DoPolice()
        {
            // The police report opens with the fixed Police type and no area, and is not given the
            // media path.
            ShowViewModel<ReportPoliceViewModel>(new { policeReportType = PoliceReportType.Police, policeAreaEnum = PoliceAreaEnum.None });
        }

		public IMvxCommand EmergencyCommand
		{
			get
			{
				return new MvxCommand(
					() =>
					DoEmergency());
			}
		}

		private void DoEmergency()
		{
			MakePhoneCall (string.Empty, Constants.EmergencyNumber);
		}

		private string MediaItemPathToPassToReport
		{
			get
			{
				if (ExistingMediaItem == null)
				{
					return string.Empty;
				}
				return ExistingMediaItem.Path;
			}
		}

		protected IMediaItemRepository MediaItemRepository
		{
			get { return Mvx.Resolve<IMediaItemRepository> (); }
		}
    }
}
