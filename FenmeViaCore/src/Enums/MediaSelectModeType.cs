/*
 * Choice between allowing one media item or several to be selected.
 */
namespace FenmeVia.Core.Enums
{
    public enum MediaSelectModeType
    {
        OneItemOnly,
        ManyItems
    }
}
