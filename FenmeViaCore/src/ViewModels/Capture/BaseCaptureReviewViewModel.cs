/*
 * Shared base for screens that review a captured media item. Init loads the item by path and
 * decides whether re-recording is offered. Commands lead on to reporting the item, describing it,
 * or capturing it again with the screen that matches its type.
 */
using System;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.ViewModels.DescribeOrReport;
using FenmeVia.Core.ViewModels.Describe.AudioStatement;
using FenmeVia.Core.ViewModels.Describe.VideoStatement;

namespace FenmeVia.Core.ViewModels.Capture
{
    public abstract class BaseCaptureReviewViewModel : BaseFenmeViaViewModel
    {
        private string _fileName;
        private bool _shouldShowReRecord;
        private string _mediaFileName;
        MediaItem _mediaItem;
	    private bool _isReview;
		
		public bool IsReview 
		{
			get { return _isReview; }
			private set 
			{
                _isReview = value;
                RaisePropertyChanged(() => IsReview);
            }
		}

        public bool ShouldShowReRecord
        {
            get { return _shouldShowReRecord; }
            private set 
			{
                _shouldShowReRecord = value;
                RaisePropertyChanged(() => ShouldShowReRecord);
            }
        }

        public string MediaFileName
        {
            get { return _mediaFileName; }
            set { _mediaFileName = value; RaisePropertyChanged(() => MediaFileName); }
        }
		
		/// <summary>
		/// Init sets the fields that the commands below rely on.
		/// </summary>
		public void Init(string fileName, string isReview)
        {
			_fileName = fileName;
            _mediaItem = Mvx.Resolve<IMediaItemRepository>().GetByPath(fileName);
            // bool.Parse accepts "true" or "false" in any case; a null string throws
            // ArgumentNullException and any other text throws FormatException.
            IsReview=bool.Parse(isReview);
            // Re-recording is offered only when the screen is not a review.
            ShouldShowReRecord = !IsReview;
		}
		
		public MediaItem MediaItem
        {
            get { return _mediaItem; }
        }
		
		public string FileName 
		{
            get { return _fileName; }
        }

        public IMvxCommand ReportCommand
       {
		    get {
                return new MvxCommand(DoReport); 
            }
        }

        public void DoReport()
        {
            // The item's path is passed as the fileName navigation parameter.
            ShowViewModel<MediaReportViewModel>(new { fileName = MediaItem.Path });
        }

        public IMvxCommand DescribeCommand
        {
            get {
                return new MvxCommand(DoDescribe); 
            }
        }

	    public IMvxCommand ReRecordCommand
	    {
	        get
	        {
                return new MvxCommand(DoReRecordCommand);
	        }
	    }

        public void DoReRecordCommand()
        {
            // Types not listed here do nothing.
            switch(MediaItem.Type)
            {
                case MediaItemType.CrimeStatement:
                    ShowViewModel<DescribeAudioCrimeStatementViewModel>();
                    break;
                case MediaItemType.AudioReport:
                    ShowViewModel<CaptureAudioViewModel>();
                    break;
                case MediaItemType.VideoReport:
                    ShowViewModel<CaptureVideoViewModel>();
                    break;
                case MediaItemType.PhotoReport:
                    ShowViewModel<CapturePhotoViewModel>();
                    break;
                case MediaItemType.VideoStatement:
                    ShowViewModel<DescribeAudioStatementViewModel>();
                    break;
            }
        }

        public void DoDescribe()
        {			
            // Passes a null mediaItemId when no item was loaded.
            ShowViewModel<DescribeAudioStatementOptionsViewModel>(new { mediaItemId = MediaItem == null ? null : MediaItem.Path });
        }
    }
}
