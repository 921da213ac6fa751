/*
 * Persistent queue of MediaUploadJob entries addressed by media path. It can be loaded, saved and
 * cleared, and each job's server upload id and status can be updated by path.
 */
using System.Collections.Generic;
using FenmeVia.Core.Models;
using FenmeVia.Core.UploadManager.Enums;
using FenmeVia.Core.UploadManager.Models;

namespace FenmeVia.Core.UploadManager.Services
{
    public interface IUploadJobRepository
    {
        // get a read only collection for use in UI stuff
        IEnumerable<MediaUploadJob> GetAllQueued();

        void Add(MediaUploadJob job);
        void Remove(MediaUploadJob job);
        void Update(MediaUploadJob job);
    
        /// <summary>
        /// Path is the lookup key that UpdateWithServerUploadId and UpdateJobStatus also use.
        /// </summary>
        MediaUploadJob GetByPath(string path);
        
        void Load();
        void Save();
        void Clear();

        int QueuedJobCount { get; }

        /// <summary>
        /// Creates a job of the given UploadJobType for a MediaItem, as an alternative to Add with
        /// a ready-made job.
        /// </summary>
        void AddJob(UploadJobType uploadJobType, MediaItem mediaItem);

        void UpdateWithServerUploadId(string path, string uploadId);
        void UpdateJobStatus(string path, UploadJobStatusType uploadJobStatus);
    }
}
