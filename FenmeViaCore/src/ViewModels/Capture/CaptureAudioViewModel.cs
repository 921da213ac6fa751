/*
 * Audio capture screen. It supplies the audio report item type and the audio media type to the
 * shared recording logic, so saved records are tagged as audio. It also adds a command that opens
 * general help under its own key and a command that moves to the audio review screen with the
 * current file name.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Models;
using FenmeVia.Core.Enums;

namespace FenmeVia.Core.ViewModels.Capture
{
    public class CaptureAudioViewModel
        :  BaseCaptureViewModel
    {
		public IMvxCommand HelpCommand
		{
			get
			{
				// A new command object is built on every read of this property.
				return new MvxCommand(
					() =>
					{
                        ShowGeneralHelp("CaptureAudioHelpViewModel");
					});
			}
		}

        /// <summary>
        /// Opens the audio review screen for the current file, passing isReview as the
        /// string "false".
        /// </summary>
        public IMvxCommand ReviewCommand
        {
            get
            {
                return new MvxCommand(
                    () =>
                        DoReviewCommand());
            }
        }

        private void DoReviewCommand()
        {
             ShowViewModel<CaptureAudioReviewViewModel>(new {fileName = this.MediaFileName, isReview = "false"});
        }

		protected override MediaItemType MediaItemType
		{
			get 
			{ 
				return MediaItemType.AudioReport; 
			}
		}

		protected override MediaType MediaType
		{
			get 
			{ 
				return MediaType.eAudio; 
			}

		}
    }
}
