/*
 * Video capture screen. It supplies the video report item type and the video media type to the
 * shared recording logic, and offers help and review commands shaped like the photo and audio
 * ones. It also exposes a bindable HelpText that the constructor loads from the text source, and
 * calling GetHelpText again reloads it.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Models;
using FenmeVia.Core.Enums;
using FenmeVia.Core.UploadManager.Enums;


namespace FenmeVia.Core.ViewModels.Capture
{
    public class CaptureVideoViewModel
        : BaseCaptureViewModel
    {
	    private string _helpText;

	    public IMvxCommand HelpCommand
	    {
		    get
		    {
			    return new MvxCommand(
				    () =>
				    DoHelp());
		    }
	    }

	    private void DoHelp()
	    {
		    ShowGeneralHelp("CaptureVideoHelpViewModel");
	    }

	    public IMvxCommand ReviewCommand
	    {
		    get
		    {
			    return new MvxCommand(
				    () =>
				    DoReviewCommand());
		    }
	    }

        /// <summary>
        /// Opens the video review screen for the current file, like the photo and audio screens.
        /// </summary>
        private void DoReviewCommand()
        {
            ShowViewModel<CaptureVideoReviewViewModel>(new { fileName = this.MediaFileName, isReview = "false" });
        }

		protected override MediaItemType MediaItemType
		{
			get 
			{ 
				return MediaItemType.VideoReport; 
			}
		}

		protected override MediaType MediaType
		{
			get 
			{ 
				return MediaType.eVideo; 
			}

		}

	    public string HelpText
	    {
			get { return _helpText; }
		    set
			{
			    _helpText = value;
			    RaisePropertyChanged(() => HelpText);
		    }
	    }

	    public CaptureVideoViewModel()
	    {
		    // Runs during construction, so HelpText already holds the text before any view binds
		    // to it.
		    GetHelpText();
	    }

	    public void GetHelpText()
	    {
		    HelpText = TextSource.GetText("HelpBody2");
	    }
    }
}
