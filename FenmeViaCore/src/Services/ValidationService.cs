using System.Text.RegularExpressions;
using FenmeVia.Core.Interfaces;

namespace FenmeVia.Core.Services
{
    public class ValidationService : IValidationService
    {
        private static readonly Regex Email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$");

        /// <summary>
        /// A UK mobile, which can take the SMS code: 07, 447 or +447, then nine digits.
        /// </summary>
        private static readonly Regex UKMobile = new Regex(@"^(0|44|\+44)7[0-9]{9}$");

        public bool ValidateEmail(string candidate)
        {
            return !string.IsNullOrEmpty(candidate) && Email.IsMatch(candidate);
        }

        public bool ValidateUKPhoneNumber(string candidate)
        {
            return !string.IsNullOrEmpty(candidate) && UKMobile.IsMatch(candidate);
        }
    }
}
