/*
 * Store of MediaItem records that can be listed, looked up by path or file name, changed, and
 * persisted through Load and Save.
 */
using System.Collections.Generic;
using FenmeVia.Core.Models;

namespace FenmeVia.Core.Interfaces
{
    public interface IMediaItemRepository
    {
        IEnumerable<MediaItem> GetAll();                    // get a read only collection for use in UI stuff
        void Add(MediaItem item);
        void Remove(MediaItem item);
        /// <summary>
        /// Remove and Delete are separate members; their difference lies in the implementation.
        /// </summary>
        void Delete(MediaItem item);

        void Update(MediaItem item);
        MediaItem GetByPath(string path);

        void Load();
        void Save();
        /// <summary>
        /// Links the item at this path to the id the server gave its upload.
        /// </summary>
        void UpdateWithServerUploadId(string path, string uploadId);

        MediaItem GetByFileName(string fileName);
    }
}
