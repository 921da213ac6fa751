/*
 * Reads a file's EXIF items keyed by ExifItemType, writes a GeoLocation into them, or clears them.
 */
using System.Collections.Generic;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.Interfaces
{
    public interface IExifExtractor
    {
        Dictionary<ExifItemType, string> GetExifItems(string fileName);

        void AddPositionToExif(string filename, GeoLocation location);
        void ClearExif(string filename);
    }
}
