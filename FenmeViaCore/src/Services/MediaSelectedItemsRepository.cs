/*
 * Holds the currently selected media items, keyed by path, in memory and persists them to
 * SelectedMediaItems.json in the Index folder under media storage. The constructor checks the
 * folder and loads the file once, and each later change rewrites the whole file. Add and
 * UpdateWithServerUploadId throw rather than skip when the path is already present or absent,
 * respectively.
 */
namespace FenmeVia.Core.Services
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Cirrious.CrossCore;
	using Cirrious.MvvmCross.Plugins.File;
	using Helpers;
	using Interfaces;
	using Models;

	public class MediaSelectedItemsRepository : IMediaSelectedItemsRepository
	{
		private readonly string IndexFolderName = "";
		private readonly string IndexFileName = "";
		private bool _hasLoaded;
		private Dictionary<string, MediaItem> _items;

		public MediaSelectedItemsRepository ()
		{
			string mediaStorageDirectory = FileUtils.MediaStorageDirectory().Path;
			IndexFolderName = Path.Combine(mediaStorageDirectory, "Index");
			IndexFileName = Path.Combine(mediaStorageDirectory, "Index/SelectedMediaItems.json");

			// The folder must exist before Load reads or Save writes the file inside it.
			this.EnsureIndexFolderExists ();
			this.Load ();
		}

		public int GetNumItems ()
		{
			return _items.Count;
		}

		public long GetTotalMediaSizeBytes ()
		{
			long totalMediaSize = 0;
			// Sums the on-disk sizes of the selected files.
			foreach (var item in _items)
			{
				try
				{
					// FileInfo.Length throws FileNotFoundException, an IOException, for a missing
					// file, so that file adds nothing. Example: files of 100 and 250 bytes plus
					// one missing file give 350.
					totalMediaSize += new FileInfo (item.Value.Path).Length;
				}
				catch (IOException)
				{
				}
			}
			return totalMediaSize;
		}

		public IEnumerable<MediaItem> GetAll()
		{
			return _items.Values.OrderByDescending(x => x.Path).ToArray();
		}

		public void Add(MediaItem item)
		{
			// Dictionary.Add throws ArgumentException when the path is already selected, and Save
			// is then skipped.
			this._items.Add (item.Path, item);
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

		public void Update(MediaItem item)
		{
			this._items [item.Path] = item;
			this.Save();
		}

		public void UpdateWithServerUploadId(String path, String uploadId)
		{
			// Throws KeyNotFoundException when the path is not in the selection.
			this._items [path].UploadId = uploadId;
			this.Save();
		}

		public MediaItem GetByPath(string path)
		{
			if (!_items.ContainsKey (path))
				return null;
			return _items[path];
		}

		public MediaItem GetByFileName(string fileName)
		{
			// Looked up by the path key, so only a full stored path matches.
			if (!_items.ContainsKey (fileName))
				return null;
			return _items[fileName];
		}

		public void SetByFileName(params string[] filenames)
		{
			// Clear writes an empty list first, and then each Add saves again, so n names cause
			// n+1 writes. A repeated name throws partway through, leaving the earlier names saved.
			Clear ();
			foreach (string fn in filenames)
				Add (new MediaItem () { Path = fn });
		}

		public bool? IsItemUploaded(string path)
		{
			if (!_items.ContainsKey (path))
				return null;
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
				// ToDictionary throws on duplicate or null paths in the file, leaving _hasLoaded
				// false.
				this._items = items.ToDictionary(x => x.Path, x => x);
				Trace.Info("SelectedItemRepository - loaded {0} items", _items.Count);
				this._hasLoaded = true;
			}
		}

		public void Clear()
		{
			Trace.Info("SelectedItemRepository - clearing");
			var repository = CreateJsonFileRepository();
			// The dictionary is emptied before storing, so the file ends up holding an empty list.
			this._items.Clear ();
			repository.Store(_items.Values.ToList());
		}

		public void Save()
		{
			Trace.Info("SelectedItemRepository - saving {0} items", _items.Count);
			var repository = CreateJsonFileRepository();
			repository.Store(_items.Values.ToList());
		}

	}
}
