/*
 * Wraps one media file for display in the selection list and turns it back into a MediaItem model
 * for storage. Path drives both Filename and the identity SelectMediaViewModel uses when matching
 * selections. The two string properties format the type and the creation time for display, adding
 * an imported marker when IsImportedMedia is set.
 */
using System;
using System.Linq.Expressions;
using Cirrious.MvvmCross.ViewModels;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.ViewModels.Media
{
    public class MediaItemViewModel
        : BaseMediaItemViewModel
    {
        private bool _isItemSelected;

        /// <summary>
        /// The model is stamped with the current location and DateTime.Now at the time of this
        /// call, not with this view model's WhenCreatedLocalTime.
        /// </summary>
        public MediaItem CreateMediaItem()
        {
            return new MediaItem()
            {
                Path = Path,
                Type = Type,
                LinkedToPath = LinkedToPath,
                MediaType = MediaType,
                CaptureLocation = LocationService.BestLastRecentLocation,
                WhenCreatedLocalTime = DateTime.Now
            };
        }

        public string Filename
        {
            get
            {
                return System.IO.Path.GetFileName(Path);
            }
        }

        public bool IsItemSelected
        {
            get { return _isItemSelected; }
            set
            {
                _isItemSelected = value;
                RaisePropertyChanged(() => IsItemSelected);
            }
        }

        /// <summary>
        /// Only IsItemSelected raises change notifications; changes to these auto-properties after
        /// binding are not announced to the view.
        /// </summary>
        public bool IsImportedMedia { get; set; }

        public string Path { get; set; }

        public int DurationSeconds { get; set; }

        public MediaItemType Type { get; set; }

        public string LinkedToPath { get; set; }
        public DateTime WhenCreatedLocalTime { get; set; }
        public string WhenCreatedLocalTimeStr
        {
            get
            {
                var whenStr= IsImportedMedia ? "Imported " : "Captured ";
                // Uses the current culture's default date and time format.
                whenStr += WhenCreatedLocalTime.ToString();
                return whenStr;
            }
        }

        public MediaType MediaType { get; set; }
        public string MediaItemTypeStr
        {
            get
            {
                var typeStr = string.Empty;

                switch (Type)
                {
                    case MediaItemType.AudioReport:
                        typeStr = "Audio";
                        break;
                    case MediaItemType.CrimeStatement:
                        typeStr = "Crime Statement";
                        break;
                    case MediaItemType.PhotoReport:
                        typeStr = "Photo";
                        break;
                    case MediaItemType.VideoStatement:
                        typeStr = "Statement";
                        break;
                    case MediaItemType.VideoReport:
                        typeStr = "Video";
                        break;
                    // Commentary leaves the string empty, so an imported commentary shows only the
                    // suffix text.
                    case MediaItemType.Commentary:
                        break;
                    default:
                        typeStr = "Unknown";
                        break;
                }

                // For example, an imported PhotoReport reads "Photo - Validation Service Not
                // Available".
                if (IsImportedMedia)
                {
                    typeStr += " - Validation Service Not Available";
                }
                return typeStr;
            }
        }
    }
}
