/*
 * Supplies the app's version string, alone or joined with its title.
 */
namespace FenmeVia.Core.Interfaces
{
    public interface IAppInfoService
    {
        string GetAppVersion();
        string GetAppTitleAndVersion();
    }
}
