/*
 * Checks a candidate string as an email address or a UK phone number.
 */
namespace FenmeVia.Core.Interfaces
{
    public interface IValidationService
    {
        bool ValidateEmail(string candidate);
        bool ValidateUKPhoneNumber(string candidate);
    }
}
