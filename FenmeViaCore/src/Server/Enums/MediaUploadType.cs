/*
 * Upload kinds numbered from 1: Photo is 1, up to VideoStatement at 6.
 */
namespace FenmeVia.Core.Server.Enums
{
    public enum MediaUploadType
    {
        Photo = 1,
        Video,
        Audio,
        CommentaryForPhoto,
        CommentaryForVideo,
        VideoStatement
    }
}
