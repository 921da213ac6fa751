/*
 * Photo capture screen. It supplies the photo report item type and the photo media type to the
 * shared capture logic, so saved records are tagged as photos. It adds a general help command
 * under its own key and a command that opens the photo review screen for the current file.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Models;
using FenmeVia.Core.Enums;

namespace FenmeVia.Core.ViewModels.Capture
{
    public class CapturePhotoViewModel
        : BaseCaptureViewModel
    {
		public IMvxCommand HelpCommand
		{
			get
			{
				return new MvxCommand(
					() =>
					{
						ShowGeneralHelp("CapturePhotoHelpViewModel");
					});
			}
		}

        /// <summary>
        /// Opens the photo review screen for the current file, passing isReview as the
        /// string "false".
        /// </summary>
        public IMvxCommand ReviewCommand
        {
            get
            {
                return new MvxCommand(
                    () =>
                        DoReviewCommand()
                    );
            }
        }

        private void DoReviewCommand()
        {
             // The file name passed is null if MediaFileName has not been set yet.
             ShowViewModel<CapturePhotoReviewViewModel>(new {fileName = MediaFileName, isReview = "false"}); 
        }

		protected override MediaItemType MediaItemType
		{
			get 
			{ 
				return MediaItemType.PhotoReport; 
			}
		}

		protected override MediaType MediaType
		{
			get 
			{ 
				return MediaType.ePhoto; 
			}

		}

    }
}
