/*
 * Reads, writes and clears image metadata through Android's ExifInterface. A location is not kept
 * in the GPS tags but as a string in the UserComment tag. AddPositionToExif encodes it with
 * GeoHelper.ConvertToString and GetExifItems decodes it with GeoHelper.ConvertToLocation, so the
 * two must agree on the format. Each writing method saves once with SaveAttributes, and a Java
 * IOException is logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using Android.Media;
using Android.Runtime;
using FenmeVia.Core;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;

namespace FenmeVia.UI.Droid.Services
{
    public class ExifExtractorService : IExifExtractor
    {
        /// <summary>
        /// Returns the date, device model and pixel sizes as raw tag strings. Latitude and
        /// longitude are added only when UserComment decodes to a location. The dictionary is never
        /// null: an IOException leaves whatever entries were gathered before it, or none if the
        /// file could not be opened.
        /// </summary>
        public Dictionary<ExifItemType, String> GetExifItems(string fileName)
        {
            Dictionary<ExifItemType, String> retDict = new Dictionary<ExifItemType, string>();
            try
            {
                using (var exif = new ExifInterface(fileName))
                {
                    retDict.Add(ExifItemType.RecordDate, exif.GetAttribute("DateTime"));
                    string coordinateContainer = exif.GetAttribute("UserComment");

                    GeoLocation location = GeoHelper.ConvertToLocation(coordinateContainer);

                    if (location != null)
                    {
                        retDict.Add(ExifItemType.MediaLocationLat, location.Latitude.ToString());
                        retDict.Add(ExifItemType.MediaLocationLng, location.Longitude.ToString());
                    }

                    retDict.Add(ExifItemType.DeviceType, exif.GetAttribute("Model"));
                    retDict.Add(ExifItemType.PixelXSize, exif.GetAttribute("ImageWidth"));
                    retDict.Add(ExifItemType.PixelYSize, exif.GetAttribute("ImageLength"));
                }
            }

            catch (Java.IO.IOException ex)
            {
                Trace.Error("Java exception caught writing to EXIF! {0}", ex.ToString());
            }

            return retDict;
        }

        public void AddPositionToExif(string filename, GeoLocation location)
        {
            // A null location leaves the file untouched.
            if(location == null)
                return;

            try
            {
                using (var exif = new ExifInterface(filename))
                {
                    string container = GeoHelper.ConvertToString(location);

                    // This overwrites whatever UserComment held. The change reaches the file only
                    // through the SaveAttributes call that follows.
                    exif.SetAttribute("UserComment", container);
                    exif.SaveAttributes();
                }
            }
            catch (Java.IO.IOException ex)
            {
                Trace.Error("Java exception caught writing to EXIF! {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Blanks a tag by setting it to an empty string; like any SetAttribute, this is written
        /// only when the caller calls SaveAttributes.
        /// </summary>
        void ClearAttribute(ExifInterface exif, string tag)
        {
            exif.SetAttribute(tag, string.Empty);
        }

        /// <summary>
        /// Blanks the date, camera, GPS, size and orientation tags, then saves all of them with one
        /// SaveAttributes call.
        /// </summary>
        public void ClearExif(string filename)
        {
            try
            {
                using (var exif = new ExifInterface(filename))
                {
                    ClearAttribute(exif, ExifInterface.TagDatetime);
                    ClearAttribute(exif, ExifInterface.TagFlash);
                    ClearAttribute(exif, ExifInterface.TagFocalLength);
                    ClearAttribute(exif, ExifInterface.TagGpsAltitude);
                    ClearAttribute(exif, ExifInterface.TagGpsAltitudeRef);
                    ClearAttribute(exif, ExifInterface.TagGpsDatestamp);
                    ClearAttribute(exif, ExifInterface.TagGpsLatitude);
                    ClearAttribute(exif, ExifInterface.TagGpsLatitudeRef);
                    ClearAttribute(exif, ExifInterface.TagGpsLongitude);
                    ClearAttribute(exif, ExifInterface.TagGpsLongitudeRef);
                    ClearAttribute(exif, ExifInterface.TagGpsProcessingMethod);
                    ClearAttribute(exif, ExifInterface.TagGpsTimestamp);
                    ClearAttribute(exif, ExifInterface.TagImageLength);
                    ClearAttribute(exif, ExifInterface.TagImageWidth);
                    ClearAttribute(exif, ExifInterface.TagMake);
                    ClearAttribute(exif, ExifInterface.TagModel);
                    ClearAttribute(exif, ExifInterface.TagOrientation);
                    ClearAttribute(exif, ExifInterface.TagWhiteBalance);

                    // UserComment is cleared too, because AddPositionToExif stores the location
                    // there rather than in the GPS tags.
                    ClearAttribute(exif, "UserComment");

                    exif.SaveAttributes();
                }
            }
            catch (Java.IO.IOException ex)
            {
                Trace.Error("Java exception caught writing to EXIF! {0}", ex.ToString());
            }
        }
    }
}
