/*
 * Checks an address, after trimming, against a case-insensitive pattern: local part, @,
 * dot-separated domain labels, then a final label of two or more letters.
 */
using System.Text.RegularExpressions;

namespace NORSALIO.Distribution {
    public static class EmailValidator {
        private static Regex emailValidation = new Regex(@"^[a-z0-9,!#$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$",RegexOptions.IgnoreCase); 
        public static bool IsValid(string address) {
            return emailValidation.IsMatch(address.Trim());
        }
    }
}
