using System.Collections.Generic;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.Interfaces
{
    public interface IMediaSelectedItemsRepository
    {
        IEnumerable<MediaItem> GetAll();                    // get a read only collection for use in UI stuff
        /// <summary>
        /// Count and total bytes let the caller check the selection before sending.
        /// </summary>
        int GetNumItems();                                  // so we can do some validation
        long GetTotalMediaSizeBytes();

        void Add(MediaItem item);
        void Remove(MediaItem item);
        
        void Update(MediaItem item);
        MediaItem GetByPath(string path);

        void Load();
        void Save();
        void UpdateWithServerUploadId(string path, string uploadId);

        MediaItem GetByFileName(string fileName);
        /// <summary>
        /// Accepts any number of file names, including none.
        /// </summary>
        void SetByFileName(params string[] filenames);
        /// <summary>
        /// Empties the selection.
        /// </summary>
        void Clear();
    }
}
