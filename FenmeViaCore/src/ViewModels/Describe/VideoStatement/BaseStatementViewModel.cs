/*
 * Base for video statement screens. Like the audio statement base, it stores the subclass's media
 * type, item type and statement kind, clears the selected-items repository on construction, and
 * offers help and report commands. It also keeps a list of video items, adding each path both to
 * this list and to the selected-items repository. A statement state property calls SetHelpText
 * from its setter. The report command opens the general media report screen with the current file
 * name, not a review screen.
 */
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using System.IO;
using FenmeVia.Core.Models;
using Cirrious.CrossCore.Plugins;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using System.Collections.Generic;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Services;
using FenmeVia.Core.ViewModels.Capture;
using FenmeVia.Core.ViewModels.DescribeOrReport;

namespace FenmeVia.Core.ViewModels.Describe.VideoStatement
{
    public abstract class BaseStatementViewModel 
		: BaseCaptureViewModel
	{
        private readonly MediaItemType mediaItemType;
        private readonly MediaType mediaType;

        protected BaseStatementViewModel(MediaType mediaType, MediaItemType mediaItemType, Enums.WhatToDo whatToDo)
        {
            Trace.Info("BaseStatementViewModel MediaType:{0}  MediaItemType:{1}  WhatToDo:{2}", mediaType, mediaItemType, whatToDo);
            MediaSelectedItemsRepository.Clear();
            this.mediaType = mediaType;
            this.mediaItemType = mediaItemType;
            this.WhatToDo = whatToDo;
            Videos = new List<MediaItem>();
		}

	    protected Enums.WhatToDo WhatToDo { get; private set; }

	    protected override MediaItemType MediaItemType
	    {
	        get { return mediaItemType; }
	    }

	    protected override MediaType MediaType
	    {
	        get { return mediaType; }
	    }

		private string _baseFileName = string.Empty;

		private Enums.VideoCaptureState _captureState;



		public List<MediaItem> Videos { get; set; }


	    public void AddVideoSelectItemsRepository(string mediaItemPath)
		{
			// The item carries only its path, so type, duration and location stay unset, unlike
			// the records built by SaveMediaDetails.
			MediaItem mediaItem = new MediaItem { Path = mediaItemPath};

			MediaSelectedItemsRepository.Add(mediaItem);

			// Videos is created in the constructor, so adding works from the start, and the same
			// path can be added more than once.
			Videos.Add(mediaItem);
		}

		public IMvxCommand ReportCommand
		{
			get
			{
				return new MvxCommand(
					() =>
                    DoReport());
			}
		}

		public Enums.VideoCaptureState CaptureState
		{
			get
			{
				return _captureState;
			}

			set
			{
				_captureState = value;
			}
		}

		public abstract void DoHelp();

		public IMvxCommand HelpCommand
		{
			get
			{
				return new MvxCommand(
					() =>
					DoHelp());
			}
		}

		/// <summary>
		/// Subclasses that write this field directly bypass the State setter and its SetHelpText
		/// call.
		/// </summary>
		protected Enums.VideoStatementState _state;
		public Enums.VideoStatementState State
		{
			set
			{
				_state = value;
				SetHelpText();
			}

			get
			{
				return _state;
			}
		}

		public string BaseFileName
		{
			set
			{
				_baseFileName = value;
			}

			get
			{
				return _baseFileName;
			}
		}

		private string _helpHeading;
		private string helpBody;

		public string HelpHeading
		{
		    set
			{
		        _helpHeading = value;
				RaisePropertyChanged(() => HelpHeading);
			}

			get
			{
				return _helpHeading;
			}
		}

		public string HelpBody
		{
		    set
			{
			    helpBody = value;
				RaisePropertyChanged(() => HelpBody);
			}

			get
			{
				return helpBody;
			}
		}

		public void DoReport()
		{
            ShowViewModel<MediaReportViewModel> (new { fileName = this.MediaFileName });
		}

		public void SetHelpText()
		{
		}


    }
}
