using System;
using System.ComponentModel.DataAnnotations;

namespace OBROVIK.Utility.DomainModel.Validation
{
    /// <summary>
    /// Validates that a string is an e-mail address. An empty value is valid (use Required to
    /// demand one).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class EmailValidationAttribute : ValidationAttribute
    {
        private static readonly EmailAddressAttribute EmailAddress = new EmailAddressAttribute();

        /// <inheritdoc/>
        public override bool IsValid(object value)
        {
            var email = value as string;
            if (string.IsNullOrEmpty(email))
            {
                return value == null || value is string;
            }
            return EmailAddress.IsValid(email);
        }
    }
}
