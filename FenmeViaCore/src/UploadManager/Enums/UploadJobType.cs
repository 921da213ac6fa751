namespace FenmeVia.Core.UploadManager.Enums
{
    public enum UploadJobType
    {
        /// <summary>
        /// None is 0; MetaInformation sends only metadata and Full sends metadata and data.
        /// </summary>
        None,
        MetaInformation,                        // just meta information
        Full,                                   // meta and data all in one go
    }
}
