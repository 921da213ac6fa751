namespace FenmeVia.Core.UploadManager.Enums
{
    public enum UploadJobEditType
    {
        /// <summary>
        /// Edits applied to the upload job queue.
        /// </summary>
        RemoveFirst,      // for when job completes or send abandoned
        MoveFrontToBack,  // rotate
        InsertAtFront,    // upload media asset first 
        AddToBack
    }
}
