/*
 * One evidence upload job: the media item, whether it uploads only details or details and file,
 * its progress status, and the server UploadId assigned once the details are accepted.
 */
using FenmeVia.Core.Models;
using FenmeVia.Core.UploadManager.Enums;

namespace FenmeVia.Core.UploadManager.Models
{
    public class MediaUploadJob
    {
        public int Id { get; set; }
        public UploadJobType UploadJobType { get; set; }
        public MediaItem MediaItem { get; set; }
        public UploadJobStatusType UploadJobStatus { get; set; }
        public string UploadId { get; set; }
    }
}
