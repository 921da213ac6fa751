/*
 * Holds the account's identity, contact and routine-contact details behind properties that compare
 * before writing, so an unchanged assignment causes no storage write. Load copies seven stored
 * values straight into the fields without going through the setters. DeviceUserAgent is kept only
 * in memory and is neither loaded nor saved. Clear assigns empty strings through the setters,
 * which stores them, and IsRegistered decides the registration level from the current values.
 * ApplicationSettingsState holds the same eight values as plain properties, and Default gives all
 * of them as empty strings.
 */
using FenmeVia.Core.Enums;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.Core.Models
{
    /// <summary>
    /// Keeps the signed-in account's details in memory and writes each one to secure storage under
    /// the "FenmeVia" group as soon as it changes.
    /// </summary>
    public class ApplicationSettings : IApplicationSettings
    {
        private string _userId;
        private string _uniqueId;
        private string _userEmail;
        private string _phoneNumber;
        private string _name;
        private string _routineEmail;
        private string _routineName;
        /// <summary>
        /// The only field with no stored counterpart, so its value is lost when the process ends.
        /// </summary>
        private string _deviceUserAgent;

        public ApplicationSettings()
        {
        }

        /// <summary>
        /// Fields are assigned directly, so reading the stored values does not trigger a write; the
        /// storage service must be registered before this runs.
        /// </summary>
        public void Load()
        {
            _userId = SecureStorageService.GetValue( "FenmeVia", "UserId" );
            _uniqueId = SecureStorageService.GetValue( "FenmeVia", "UniqueId" );
            _userEmail = SecureStorageService.GetValue( "FenmeVia", "UserEmail" );
            _phoneNumber = SecureStorageService.GetValue( "FenmeVia", "PhoneNumber" );
            _name = SecureStorageService.GetValue( "FenmeVia", "Name" );
            _routineEmail = SecureStorageService.GetValue( "FenmeVia", "RoutineEmail" );
            _routineName = SecureStorageService.GetValue( "FenmeVia", "RoutineName" );
        }

        public string UserId
        {
            get { return _userId; }

            set
            {
                // Uses ordinal string equality: assigning the current value skips the write, while
                // switching between null and empty counts as a change and is stored.
                if ( _userId != value )
                {
                    _userId = value;
                    SecureStorageService.SaveValue( "FenmeVia", "UserId", _userId );
                }
            }
        }

        public string UniqueId
        {
            get { return _uniqueId; }

            set
            {
                if ( _uniqueId != value )
                {
                    _uniqueId = value;
                    SecureStorageService.SaveValue( "FenmeVia", "UniqueId", _uniqueId );
                }
            }
        }

        public string UserEmail
        {
            get { return _userEmail; }

            set
            {
                if ( _userEmail != value )
                {
                    _userEmail = value;
                    SecureStorageService.SaveValue( "FenmeVia", "UserEmail", _userEmail );
                }
            }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }

            set
            {
                if ( _phoneNumber != value )
                {
                    _phoneNumber = value;
                    SecureStorageService.SaveValue( "FenmeVia", "PhoneNumber", _phoneNumber );
                }
            }
        }

        public string Name
        {
            get { return _name; }

            set
            {
                if ( _name != value )
                {
                    _name = value;
                    SecureStorageService.SaveValue( "FenmeVia", "Name", _name );
                }
            }
        }

        public string RoutineEmail
        {
            get { return _routineEmail; }

            set
            {
                if ( _routineEmail != value )
                {
                    _routineEmail = value;
                    SecureStorageService.SaveValue( "FenmeVia", "RoutineEmail", _routineEmail );
                }
            }
        }

        public string RoutineName
        {
            get { return _routineName; }

            set
            {
                if ( _routineName != value )
                {
                    _routineName = value;
                    SecureStorageService.SaveValue( "FenmeVia", "RoutineName", _routineName );
                }
            }
        }

        public string DeviceUserAgent
        {
            get
            {
                return _deviceUserAgent;
            }

            set
            {
                _deviceUserAgent = value;
            }
        }

        public void DisplaySettingsInDebug()
        {
        }

        /// <summary>
        /// Stored values become empty strings rather than being removed; only fields that are not
        /// already empty are rewritten.
        /// </summary>
        public void Clear()
        {
            UserId = string.Empty;
            UniqueId = string.Empty;
            UserEmail = string.Empty;
            PhoneNumber = string.Empty;
            Name = string.Empty;
            RoutineEmail = string.Empty;
            RoutineName = string.Empty;
            DeviceUserAgent = string.Empty;
        }

        /// <summary>
        /// Returns eRegAuthorised only when UserId and UniqueId are non-empty, UserId is not the
        /// "&lt;UnknownUserID&gt;" marker, and both email and phone are non-empty; every other case
        /// returns eRegNone. Example: ids present but an empty phone gives eRegNone.
        /// </summary>
        public RegistrationLevel IsRegistered()
        {
            if (!string.IsNullOrEmpty( UserId )
                && !string.IsNullOrEmpty( UniqueId )
                && UserId != "<UnknownUserID>")
            {
                // UserId and UniqueId read from app settings

                if (UserEmail.Length == 0 || PhoneNumber.Length == 0)
                {

                    // Email and Phone number not available so need
                    // to do a full registration
                    return RegistrationLevel.eRegNone;
                }
                else
                {
                    // Email and Phone number read from app settings
                    if (UserId.Length > 0)
                        return RegistrationLevel.eRegAuthorised;

                }
            }

            // Not worked through anything so need a full
            // registation
            return RegistrationLevel.eRegNone;
        }

        /// <summary>
        /// Resolved from the MvvmCross container on every access rather than held, so each call
        /// uses whatever implementation is registered at that moment.
        /// </summary>
        protected ISecureStorageService SecureStorageService
        {
            get { return Cirrious.CrossCore.Mvx.Resolve<ISecureStorageService>(); }
        }
    }

    /// <summary>
    /// Carries the same eight values as ApplicationSettings as plain auto-properties, with no
    /// storage access.
    /// </summary>
    public class ApplicationSettingsState
    {
        public string UserId { get; set; }
        public string UniqueId { get; set; }
        public string UserEmail { get; set; }
        public string PhoneNumber { get; set; }
        public string Name { get; set; }
        public string RoutineName { get; set; }
        public string RoutineEmail { get; set; }
        public string DeviceUserAgent { get; set; }

        /// <summary>
        /// Every value starts as an empty string, never null.
        /// </summary>
        public static ApplicationSettingsState Default()
        {
            return new ApplicationSettingsState
            {
                UserId = string.Empty,
                UniqueId = string.Empty,
                UserEmail = string.Empty,
                PhoneNumber = string.Empty,
                Name = string.Empty,
                RoutineEmail = string.Empty,
                RoutineName = string.Empty,
                DeviceUserAgent = string.Empty
            };
        }
    }
}
