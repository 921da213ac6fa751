/*
 * Capture view model whose media item type and media type are chosen by the caller through two
 * setters and exposed through overridden base properties. Until set, both return their enum's
 * default value. ReportSuccess passes its text to ReportError, so success and error messages share
 * one path.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.ViewModels.Capture
{
    public class CaptureImportMediaViewModel : BaseCaptureViewModel
    {
        private MediaItemType _mediaItemType;
        private MediaType _mediaType;

        public IMvxCommand HelpCommand
        {
            get { return new MvxCommand(() => ShowGeneralHelp("CaptureAudioHelpViewModel") ); }
        }

        public void ReportSuccess(string str)
        {
            ReportError(str);
        }

        public void SetMediaItemType(MediaItemType value)
        {
            _mediaItemType = value;
        }

        public void SetMediaType(MediaType value)
        {
            _mediaType = value;
        }

        protected override MediaItemType MediaItemType { get {return _mediaItemType;}}
        
        protected override MediaType MediaType { get { return _mediaType; } }
    }
}
