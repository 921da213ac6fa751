using System.Collections.Generic;
using FenmeVia.Core.UploadManager.Models;

namespace FenmeVia.Core.UploadManager.Services
{
    /// <summary>
    /// Runs queued uploads and reports progress of the current job.
    /// </summary>
    public interface IUploadManagerService
    {
        // expose for debugging - read only
        IEnumerable<MediaUploadJob> UploadJobs {get;}
        
        /// <summary>
        /// Settable by callers so the in-progress flag can be raised or cleared from outside.
        /// </summary>
        bool UploadInProgress { get; set; }
        float CurJobProgress { get; set; }

        void UpLoadLatestMediaMetaData();
        void UploadLatestMedia();

        void UploadMediaItem(int itemNumber);                    // used in debug screen to upload media testing

        void UploadMediaAsset();
        void StartQueue();

        int SizeOfJobQueue { get; }
        /// <summary>
        /// Loads the persisted queue; StartQueue begins processing it.
        /// </summary>
        void LoadQueue();
    }
}
