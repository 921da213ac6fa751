/*
 * Acts as the main menu hub: each command property builds a fresh MvxCommand on every get that
 * navigates to another view model. The help commands instead pass ShowGeneralHelp a string key
 * that names the help screen. The class keeps no state of its own, and only DescribeReviewCommand
 * passes navigation parameters.
 */
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.ViewModels.Capture;
using FenmeVia.Core.ViewModels.Describe.VideoStatement;
using FenmeVia.Core.ViewModels.Report.FileWorkFlow;
using FenmeVia.Core.ViewModels.Report.PoliceWorkFlow;

namespace FenmeVia.Core.ViewModels.MainMenu
{
    public class MainMenuViewModel
        : BaseFenmeViaViewModel
    {
        public IMvxCommand CaptureAudioCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<CaptureAudioViewModel>());
            }
        }

        public IMvxCommand CapturePhotoCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<CapturePhotoViewModel>());
            }
        }

        public IMvxCommand CaptureVideoCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<CaptureVideoViewModel>());
            }
        }

        public IMvxCommand DescribeAudioStatementCommand
        {
            get { return new MvxCommand(DoDescribeAudioStatement); }
        }

        private void DoDescribeAudioStatement()
        {
            ShowViewModel<DescribeAudioStatementOptionsViewModel>();
        }

        public IMvxCommand DescribeReviewCommand
        {
            get
            {
                return new MvxCommand(DoDescribeReview);
            }
        }

        /// <summary>
        /// Opens the media picker in review mode, so the chosen item is played back rather than
        /// returned.
        /// </summary>
        private void DoDescribeReview()
        {
            // The anonymous object's property name must match the whatToDo parameter of
            // SelectMediaViewModel.Init. The enum value arrives there as text and is parsed back
            // case-insensitively. DescribeReview switches that screen to one-item selection, which
            // plays the pick back at once.
            ShowViewModel<Media.SelectMediaViewModel>(new
            {
                whatToDo = Enums.WhatToDo.DescribeReview
            });
        }

        public IMvxCommand ReportFileCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<ReportFileViewModel>());
            }
        }

        public IMvxCommand ReportPoliceCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<ReportPoliceOptionsViewModel>());
            }
        }

        public IMvxCommand ReportHateCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<ReportHateOptionsViewModel>());
            }
        }

        public IMvxCommand AboutCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<About.AboutViewModel>());
            }
        }

        public IMvxCommand AccountCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<Account.AccountViewModel>());
            }
        }


        /// <summary>
        /// Help keys are plain strings, so a misspelt key is not caught at compile time.
        /// </summary>
        public IMvxCommand HelpCaptureCommand
        {
            get { return new MvxCommand(() => ShowGeneralHelp("HelpCaptureViewModel")); }
        }

        public IMvxCommand HelpDescribeCommand
        {
            get { return new MvxCommand(() => ShowGeneralHelp("HelpDescribeViewModel")); }
        }

        public IMvxCommand HelpReportCommand
        {
            get { return new MvxCommand(() => ShowGeneralHelp("HelpReportViewModel")); }
        }

        public IMvxCommand ImportOtherMediaCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<CaptureImportMediaViewModel>());
            }
        }

        /// <summary>
        /// Opens the general report options screen, unlike the file, police and hate report entries
        /// above, which go straight to their own screens.
        /// </summary>
        public IMvxCommand ReportSecureCommand
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<Report.ReportOptionsViewModel>());
            }
        }
    }
}
