/*
 * Reads a file's metadata into values keyed by ExifItemType.
 */
using System.Collections.Generic;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.Interfaces
{
    public interface IMetadataExtractorService
    {
        Dictionary<ExifItemType, string> GetMetadata(string fileName);
    }
}
