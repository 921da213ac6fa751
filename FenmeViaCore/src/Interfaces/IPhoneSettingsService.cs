/*
 * Returns the phone's settings as a single string.
 */
namespace FenmeVia.Core.Interfaces
{
    public interface IPhoneSettingsService
    {
        string GetPhoneSettings();
    }
}
