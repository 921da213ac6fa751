/*
 * Chooses whether report email goes to FenmeVia or a private address.
 */
namespace FenmeVia.Core.Enums
{
    public enum ReportEmailDestination
    {
        FenmeVia,
        PrivateEmailAddress
    }
}
