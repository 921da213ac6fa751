/*
 * Holds the user's profile and contact details, routine report name and email, and device
 * identity, and derives a RegistrationLevel from them. It can also dump the settings to debug
 * output, clear them, or reload them.
 */
using FenmeVia.Core.Enums;

namespace FenmeVia.Core.Interfaces
{
    public interface IApplicationSettings
    {
        string UserEmail { get; set; }
        string PhoneNumber { get; set; }
        string Name { get; set; }
        string RoutineName { get; set; }
        string RoutineEmail { get; set; }

        string UserId { get; set; }
        string UniqueId { get; set; }
        string DeviceUserAgent { get; set; }

        RegistrationLevel IsRegistered();
        void DisplaySettingsInDebug();
        void Clear();

        void Load();
    }
}
