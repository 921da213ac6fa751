/*
 * Keeps an index of media items, keyed by file path, in a dictionary and mirrors it to
 * MediaItems.json in an Index folder under the media storage directory. The constructor ensures
 * the folder exists and then loads the file once. Each method that changes the dictionary rewrites
 * the whole file through a new JsonFileRepository. Lookups and the uploaded check read only the
 * in-memory dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenmeVia.Core.Interfaces;
using FenmeVia.Core.Models;
using FenmeVia.Core.Helpers;
using Cirrious.MvvmCross.Plugins.File;
using Cirrious.CrossCore;

namespace FenmeVia.Core.Services
{
    public class MediaItemRepository : IMediaItemRepository
    {
        /// <summary>
        /// Both paths are set in the constructor; the index file lives inside the IndexFolderName
        /// folder.
        /// </summary>
        private readonly string IndexFolderName = "";
        private readonly string IndexFileName = "";
        private bool _hasLoaded;
        private Dictionary<string, MediaItem> _items;

        public MediaItemRepository()
        {
            var mediaStorageDirectory = FileUtils.MediaStorageDirectory().Path;
            IndexFolderName = Path.Combine(mediaStorageDirectory, "Index");
            IndexFileName = Path.Combine(mediaStorageDirectory, "Index/MediaItems.json");

            // The folder is ensured before Load so that the file store can read and later write
            // the index file; Mvx must already resolve IMvxFileStore here.
            this.EnsureIndexFolderExists();
            this.Load();
        }

        public IEnumerable<MediaItem> GetAll()
        {
            // Returns an array copy sorted by path, descending, so later Add or Remove calls do
            // not change what a caller is iterating.
            return _items.Values.OrderByDescending(x => x.Path).ToArray();
        }

        public void Add(MediaItem item)
        {
            // The indexer replaces an existing item with the same path instead of throwing.
            this._items [item.Path] = item;
            this.Save();
        }

        public void Remove(MediaItem item)
        {
			if (this._items.ContainsKey (item.Path))
			{
				this._items.Remove (item.Path);
				this.Save();
			}
        }

		public void Delete(MediaItem item)
		{
			// The file is deleted first; if File.Delete throws, Remove is not reached and the
			// index entry stays.
			File.Delete (item.Path);
			Remove (item);
		}

        public void Update(MediaItem item)
        {
			// Items without a path are ignored, because a null key would make the dictionary
			// throw.
			if (item.Path != null)
			{
				this._items [item.Path] = item;
				this.Save ();
			}
        }

		public void UpdateWithServerUploadId(String path, String uploadId)
		{
			if (this._items.ContainsKey (path))
			{
				this._items [path].UploadId = uploadId;
				this.Save();
			}
			else
			{
				Trace.Warn ("UpdateWithServerUploadId - couldn't find item with path {0}", path);
			}
		}

        public MediaItem GetByPath(string path)
        {
			if (!_items.ContainsKey (path))
				return null;
            return _items[path];
        }

        public MediaItem GetByFileName(string fileName)
        {
			// Uses the same path key as GetByPath, so it matches only when fileName equals the
			// full stored path.
			if (!_items.ContainsKey (fileName))
				return null;
            return _items[fileName];
        }
			
		public bool? IsItemUploaded(string path)
		{
			if (!_items.ContainsKey (path))
				return null;
			// Returns null for an unknown path, true when an UploadId is set and false otherwise.
			return _items[path].UploadId != null;
		}

        private void EnsureIndexFolderExists()
        {
            var fileStore = Mvx.Resolve<IMvxFileStore>();
            try
            {
                fileStore.EnsureFolderExists(IndexFolderName);
            }
            catch (UnauthorizedAccessException)
            {
                Trace.Error("Couldn't create folder {0}", IndexFolderName);
            }
        }

        private JsonFileRepository<List<MediaItem>> CreateJsonFileRepository()
        {
            return new JsonFileRepository<List<MediaItem>>(IndexFileName, Mvx.Resolve<IMvxFileStore>());
        }		

        public void Load()
        {
            if (this._hasLoaded == false)
            {
                var repository = CreateJsonFileRepository();
                var items = repository.LoadOrDefault() ?? new List<MediaItem>();
                // ToDictionary throws if the stored list has a duplicate or null Path; in that
                // case _hasLoaded stays false.
                this._items = items.ToDictionary(x => x.Path, x => x);
                this._hasLoaded = true;
            }
        }

        public void Save()
        {
            var repository = CreateJsonFileRepository();
            repository.Store(_items.Values.ToList());
        }
    }
}
