using System;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.DomainModel.Validation.RegexUtilities
{
    /// <summary>
    /// Checks e-mail addresses with a regular expression.
    /// </summary>
    public class EmailValidator
    {
        private static readonly Regex EmailRegex = new Regex(
            @"^[^@\s]+@[^@\s]+\.[^@\s]+$",
            RegexOptions.Compiled | RegexOptions.CultureInvariant,
            TimeSpan.FromMilliseconds(250));

        /// <summary>
        /// True for one local part, one "@" and a domain with a dot, without white space; false
        /// for null, empty or anything else.
        /// </summary>
        public bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            try
            {
                return EmailRegex.IsMatch(email);
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
        }
    }
}
