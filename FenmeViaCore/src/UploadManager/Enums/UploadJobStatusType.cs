namespace FenmeVia.Core.UploadManager.Enums
{
    public enum UploadJobStatusType
    {
        /// <summary>
        /// Queued is 0, so a new job defaults to not yet sent.
        /// </summary>
        Queued,                               // waiting to start - nothing yet sent
        MetaInformationUploaded,              // should be able to tell if meta information worked ok
        MetaInformationUploadedError,         // so we can track errors
        /// <summary>
        /// Photo and video data go in one pass, so there is no partial-data state.
        /// </summary>
        DataUploaded,                         // photo and video will be sent in a single pass
        DataUploadedError,                    // so we can flag this up
        /// <summary>
        /// Marks a job that code is currently attempting.
        /// </summary>
        Processing                            // code running to have a go at this job
    }
}
