/*
 * Reads a media file's duration and recording date with MediaMetadataRetriever and returns them
 * keyed by ExifItemType.
 */
using System;
using System.Collections.Generic;
using Android.Media;
using FenmeVia.Core;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using ExifItemType = FenmeVia.Core.Models.ExifItemType;

namespace FenmeVia.UI.Droid.Services
{
    public class MetadataExtractorService: IMetadataExtractorService
    {
        /// <summary>
        /// The retriever gives the duration in milliseconds, and integer division turns it into
        /// whole seconds, e.g. "90500" becomes "90". A value that does not parse is stored as
        /// returned. Both entries are set only after every extraction call has returned, so a
        /// RuntimeException yields an empty dictionary.
        /// </summary>
        public Dictionary<ExifItemType, String> GetMetadata(string fileName)
        {
            Dictionary<ExifItemType, String> retDict = new Dictionary<ExifItemType, String>();

            try
            {
                using (var retriever = new MediaMetadataRetriever())
                {
                    retriever.SetDataSource(fileName);
                    var duration = retriever.ExtractMetadata(MetadataKey.Duration);

                    int durationMs = 0;
                    if (Int32.TryParse(duration, out durationMs))
                    {
                        duration = (durationMs / 1000).ToString();
                    }

                    var date = retriever.ExtractMetadata(MetadataKey.Date);
                    retDict[ExifItemType.RecordDuration] = duration;
                    retDict[ExifItemType.RecordDate] = date;
                }
            }

            catch (Java.Lang.RuntimeException)
            {
                Trace.Error("Runtime exception caught inside MediaMetadataRetriever");
            }
            return retDict;
        }
    }
}
