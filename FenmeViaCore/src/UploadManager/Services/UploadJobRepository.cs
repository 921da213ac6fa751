/*
 * Keeps the upload job queue in memory as a dictionary keyed by media item path and persists it as
 * a JSON list in an Index folder under the media storage directory. The constructor builds the
 * paths, makes sure the folder exists and loads the file, and each change to a stored job rewrites
 * the whole list under one shared lock. GetAllQueued hands out queued jobs oldest first and marks
 * them Processing. UpdateJobStatus drops a job once its status is the final one for its type. Load
 * puts interrupted jobs back into the Queued state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenmeVia.Core.Helpers;
using FenmeVia.Core.Models;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Models;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.File;

namespace FenmeVia.Core.UploadManager.Services
{
	public class UploadJobRepository : IUploadJobRepository
	{

		/// <summary>
		/// One job per media path: adding a second job for the same path replaces the first.
		/// </summary>
		private Dictionary<string, MediaUploadJob> _items;
        /// <summary>
        /// Makes Load run only once per instance; it is read outside the lock and set after the
        /// lock is released.
        /// </summary>
        private bool _hasLoaded;
        /// <summary>
        /// Both paths are assigned in the constructor, which readonly fields allow.
        /// </summary>
        private readonly string IndexFolderName = "";
        private readonly string IndexFileName = "";
		/// <summary>
		/// Guards _items and the file. The lock is reentrant, so AddJob can call Add and
		/// UpdateWithServerUploadId can call UpdateJobStatus while they already hold it.
		/// </summary>
		private readonly object _lock = new object();

        public UploadJobRepository()
        {
	        lock(_lock)
	        {
		        var storageDir = FileUtils.MediaStorageDirectory().Path;
				IndexFolderName = System.IO.Path.Combine(storageDir, "Index");
		        IndexFileName = System.IO.Path.Combine(storageDir, "Index/MediaUploadJobs.json");
		        // The folder has to exist before Load or Save touch the index file inside it.
		        EnsureIndexFolderExists();
	            Load();
	        }
        }

		public IEnumerable<MediaUploadJob> GetAllQueued()
		{
			lock (_lock)
			{
				var anyProcessingChanges = false;
				// ToArray takes a snapshot before the statuses change; a lazy Where would be
				// evaluated again after the jobs turned Processing and return nothing. The
				// returned jobs are the stored objects, so callers see them as Processing.
				var queued = _items.Values.OrderBy(x => x.MediaItem.WhenCreatedLocalTime)
					.Where(job => job.UploadJobStatus == UploadJobStatusType.Queued).ToArray();
				foreach (var mediaUploadJob in queued)
				{
					if (mediaUploadJob.UploadJobStatus == UploadJobStatusType.Processing) continue;
					// Marking jobs Processing is what keeps a second call from handing the same
					// jobs out again; Load hands them out again after a restart.
					mediaUploadJob.UploadJobStatus = UploadJobStatusType.Processing;
					anyProcessingChanges = true;
				}
				// An empty queue causes no file write.
				if (anyProcessingChanges) Save();
				return queued;
			}
		}

		public void Add(MediaUploadJob job)
		{
			lock (_lock)
			{
				// Overwrites any job already stored under this path.
				_items[job.MediaItem.Path] = job;
				Save();
			}
		}

		public void AddJob(UploadJobType uploadJobType, MediaItem mediaItem)
		{
			lock (_lock)
			{
				var job = new MediaUploadJob
				{
					UploadJobStatus = UploadJobStatusType.Queued,
					MediaItem = mediaItem,
					UploadJobType = uploadJobType
				};
				// Add takes the lock again while this method still holds it.
				Add(job);
			}
		}

		public void Remove(MediaUploadJob job)
		{
			lock (_lock)
			{
				// An unknown path is a no-op and writes nothing.
				if (_items.ContainsKey(job.MediaItem.Path))
				{
					_items.Remove(job.MediaItem.Path);
					Save();
				}
			}
		}

		public void Update(MediaUploadJob job)
		{
			lock (_lock)
			{
				// Only replaces jobs that already exist; an unknown path is not added.
				if (_items.ContainsKey(job.MediaItem.Path))
				{
					_items[job.MediaItem.Path] = job;
					Save();
				}
			}
		}

		public void UpdateWithServerUploadId(string path, string uploadId)
		{
			lock (_lock)
			{
				if (_items.ContainsKey(path))
				{
					_items[path].UploadId = uploadId;
				}
				// Saves once through UpdateJobStatus. A MetaInformation job is done at this status
				// and is removed straight away; a Full job stays and keeps its new UploadId.
				UpdateJobStatus(path, UploadJobStatusType.MetaInformationUploaded);
			}
		}

		/// <summary>
		/// MetaInformation jobs finish at MetaInformationUploaded and Full jobs at DataUploaded.
		/// Error statuses never count as done, so those jobs stay stored but are not counted as
		/// queued.
		/// </summary>
		bool JobDone(UploadJobStatusType statusType, UploadJobType jobType)
		{
			return (statusType == UploadJobStatusType.MetaInformationUploaded && jobType == UploadJobType.MetaInformation) ||
					 (statusType == UploadJobStatusType.DataUploaded && jobType == UploadJobType.Full);
		}
		
		public void UpdateJobStatus(string path, UploadJobStatusType uploadJobStatus)
		{
			lock (_lock)
			{
				if (!_items.ContainsKey(path))
				{
					// Returns without saving when the path is unknown.
					return;
				}
				
				_items[path].UploadJobStatus = uploadJobStatus;

				if (JobDone(uploadJobStatus, _items[path].UploadJobType))
				{
					Trace.Info("Job done for media item {0} - removing from queue", path);
					_items.Remove(path);
				}

				Save();
			}				
		}

		public MediaUploadJob GetByPath(string path)
		{
			lock (_lock)
			{
				// Returns null for an unknown path.
				return !_items.ContainsKey(path) ? null : _items[path];
			}
		}

		public void Clear()
		{
			lock (_lock)
			{
				_items.Clear();
				Save();
			}
		}

		public int QueuedJobCount
		{
			get
			{
				lock (_lock)
				{
					// Counts Queued jobs only; Processing and error jobs are left out.
					return _items.Count(pair => pair.Value.UploadJobStatus == UploadJobStatusType.Queued);
				}
			}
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

        private JsonFileRepository<List<MediaUploadJob>> CreateJsonFileRepository()
        {
            // A new repository is created on each call, bound to the index file path.
            return new JsonFileRepository<List<MediaUploadJob>>(IndexFileName, Mvx.Resolve<IMvxFileStore>());
        }

		public void Load()
		{
            if (_hasLoaded) return;
			lock (_lock)
			{
				var fileRepository = CreateJsonFileRepository();
				var list = fileRepository.LoadOrDefault();
				// A null result is treated as an empty queue.
				list = list ?? new List<MediaUploadJob>();
				// A job that was being sent when the app last stopped goes back to the queue; one
				// with its upload id then sends only its file.
				list.Where(x => x.UploadJobStatus == UploadJobStatusType.Processing || x.UploadJobStatus == UploadJobStatusType.MetaInformationUploaded)
					.ToList().ForEach(x => x.UploadJobStatus = UploadJobStatusType.Queued);
				// If two stored jobs share a path, ToDictionary throws.
				_items = list.ToDictionary(x => x.MediaItem.Path, x => x);
			}
			_hasLoaded = true;
		}

		public void Save()
		{
			lock (_lock)
			{
				var fileRepository = CreateJsonFileRepository();
				// Writes every stored job each time, not just the changed one.
				fileRepository.Store(_items.Values.ToList());
			}
		}		
	}
}
