/*
 * Copies a media item's fields into a new view model and marks it selected when any entry of
 * selectedMediaItems has the same Path.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FenmeVia.Core.Models;
using FenmeVia.Core.ViewModels.Media;

namespace FenmeVia.Core.Mappers
{
    public class MapMediaItemToMediaItemViewModel
    {
        public static MediaItemViewModel Map(MediaItem mediaItem, List<MediaItemViewModel> selectedMediaItems)
        {
            // The Path match is an exact, case-sensitive string comparison; selectedMediaItems
            // must not be null, since Any throws on a null source.
            var mediaItemVm = new MediaItemViewModel
            {
                Path = mediaItem.Path,
                DurationSeconds = mediaItem.DurationSeconds,
                MediaType = mediaItem.MediaType,
                Type = mediaItem.Type,
                WhenCreatedLocalTime = mediaItem.WhenCreatedLocalTime,
                IsItemSelected = selectedMediaItems.Any(x=>x.Path == mediaItem.Path),
                IsImportedMedia = mediaItem.IsImportedMedia
            };

            return mediaItemVm;
        }
    }
}
