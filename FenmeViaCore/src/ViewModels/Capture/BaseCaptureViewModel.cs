/*
 * Shared recording logic for capture screens. It times a recording from a local start timestamp
 * and builds a media record from the current file name, elapsed whole seconds, the subclass's type
 * values and the last known location. It then writes that record to both the media and the
 * selected-items repositories. Callers set MediaFileName and call StartRecording, a timer calls
 * OnTimerTick to refresh Duration, and StopRecording freezes the duration and saves.
 * AddToServerUploadQueue reads the record back by path, so it expects the details to have been
 * saved under the same file name first.
 */
using System;
using Cirrious.CrossCore;
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Services;
using FenmeVia.Core.ViewModels.Media;

namespace FenmeVia.Core.ViewModels.Capture
{
    public abstract class BaseCaptureViewModel : BaseMediaItemViewModel
    {
	    private string _mediaFileName;
        private bool _isRecording;
        private TimeSpan _duration;
        /// <summary>
        /// Local wall-clock start time that StopRecording and OnTimerTick subtract from now to get
        /// Duration.
        /// </summary>
        private DateTime _whenStartedLocalTime;

		protected abstract MediaItemType MediaItemType { get; }
		protected abstract MediaType MediaType { get; }

        public string MediaFileName
        {
			get { return _mediaFileName; }
			set
			{
                // Setting the name also marks that file in the selected-items repository, before
                // the field changes and listeners are notified.
                MediaSelectedItemsRepository.SetByFileName(value);
				_mediaFileName = value;
				RaisePropertyChanged(() => MediaFileName);
			}
        }

        public bool IsRecording
        {
            get { return _isRecording; }
            private set
            {
                _isRecording = value;
                RaisePropertyChanged(() => IsRecording);
            }
        }

        public TimeSpan Duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
                RaisePropertyChanged(() => Duration);
            }
        }

        public void StartRecording()
        {
            _whenStartedLocalTime = DateTime.Now;

            // Resetting first means a bound view shows zero at the start instead of the previous
            // recording's length.
            Duration = TimeSpan.Zero;
            IsRecording = true;
        }

        public void StopRecording()
        {
            // A stop while not recording does nothing, so a repeated stop does not save the record
            // a second time.
            if (IsRecording)
            {
                // Example: a start at 10:00:00 and a stop at 10:00:07.6 give 7.6 seconds, which
                // CreateMediaItem later truncates to 7.
                Duration = DateTime.Now - _whenStartedLocalTime;
                IsRecording = false;

                SaveMediaDetails();
            }
        }

        public void OnTimerTick()
        {
            // Ticks arriving after a stop are ignored, so the duration fixed at stop is kept.
            if (IsRecording)
            {
                Duration = DateTime.Now - _whenStartedLocalTime;
            }
        }

        public void SaveMediaDetails()
        {
            var mediaItem = CreateMediaItem();
            MediaItemRepository.Update(mediaItem);
            MediaSelectedItemsRepository.Update(mediaItem);
        }

        private MediaItem CreateMediaItem()
        {
            // The cast truncates, so a 0.9 second recording stores 0, and WhenCreatedLocalTime is
            // the save time rather than the start time.
            var mediaItem = new MediaItem
            {
                DurationSeconds = (int) Duration.TotalSeconds,
                Path = MediaFileName,
                Type = MediaItemType,
                MediaType = MediaType,
                CaptureLocation = LocationService.BestLastRecentLocation,
                WhenCreatedLocalTime = DateTime.Now
            };

            // Only the import subclass sets IsImportedMedia; other subclasses leave it at its
            // default.
            if (this is CaptureImportMediaViewModel)
            {
                mediaItem.IsImportedMedia = true;
            }
            return mediaItem;
        }

        public void AddToServerUploadQueue(UploadJobType uploadJobType)
        {
            // The record is fetched by path rather than rebuilt, so the upload job uses what
            // SaveMediaDetails stored.
            var mediaItem = Mvx.Resolve<IMediaItemRepository>().GetByPath(MediaFileName);
            UploadJobRepository.AddJob(uploadJobType, mediaItem);

            Trace.Info("Upload Job added to queue - Media Type: {0} Path: {1}", mediaItem.MediaType, mediaItem.Path);
        }

        private IUploadJobRepository UploadJobRepository
        {
            // Resolved from the container on each access, not cached.
            get { return Mvx.Resolve<IUploadJobRepository>(); }
        }
    }
}
