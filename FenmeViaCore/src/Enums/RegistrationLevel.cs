namespace FenmeVia.Core.Enums
{
    public enum RegistrationLevel
    {
        /// <summary>
        /// Values rise with the level of registration: 0 none, 1 user id only, 2 authorised.
        /// </summary>
        eRegNone,                   // no user id given
        eRegUserId,                 // registered userid but unauthorised
        eRegAuthorised              // registered user
    }
}
