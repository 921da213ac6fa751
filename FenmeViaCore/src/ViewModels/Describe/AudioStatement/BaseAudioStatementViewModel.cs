/*
 * Base for audio statement screens. Each subclass passes its media type, item type and statement
 * kind to the constructor. The constructor clears the selected-items repository so a new statement
 * starts with nothing selected, and the stored types then tag the records that the shared
 * recording logic saves. The base adds a bindable help heading and body, a help command routed to
 * the subclass's DoHelp, and a report command that opens the audio review screen for the current
 * file.
 */
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Plugins;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Services;
using FenmeVia.Core.ViewModels.Capture;
using FenmeVia.Core.ViewModels.DescribeOrReport;

namespace FenmeVia.Core.ViewModels.Describe.AudioStatement
{
    public abstract class BaseAudioStatementViewModel 
		: BaseCaptureViewModel
	{
        private readonly MediaItemType mediaItemType;
        private readonly MediaType mediaType;

        protected BaseAudioStatementViewModel(MediaType mediaType, MediaItemType mediaItemType, Enums.WhatToDo whatToDo)
        {
            Trace.Info("BaseStatementViewModel MediaType:{0}  MediaItemType:{1}  WhatToDo:{2}", mediaType, mediaItemType, whatToDo);
            // Clearing happens in the constructor, before the screen can set MediaFileName and
            // mark its file.
            MediaSelectedItemsRepository.Clear();
            this.mediaType = mediaType;
            this.mediaItemType = mediaItemType;
            this.WhatToDo = whatToDo;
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


		private VideoCaptureState _captureState;


		public IMvxCommand ReportCommand
		{
			get
			{
				return new MvxCommand(
					() =>
                    DoReport());
			}
		}

		/// <summary>
		/// Plain storage: changing CaptureState raises no property-changed notification, so bound
		/// views are not told of it.
		/// </summary>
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

        /// <summary>
        /// Passes isReview as the string "false", like the audio capture review.
        /// </summary>
        public void DoReport()
		{
            ShowViewModel<CaptureAudioReviewViewModel>(new { fileName = this.MediaFileName, isReview="false" });
		}

		public void SetHelpText()
		{
		}
    }
}
