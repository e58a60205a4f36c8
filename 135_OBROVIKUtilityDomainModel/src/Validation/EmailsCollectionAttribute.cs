using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.Validation
{
    /// <summary>
    /// Validates that every entry of a string collection is an e-mail address. A missing
    /// collection is valid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class EmailsCollectionAttribute : ValidationAttribute
    {
        private static readonly EmailAddressAttribute EmailAddress = new EmailAddressAttribute();

        /// <inheritdoc/>
        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true;
            }
            if (!(value is IEnumerable<string> emails))
            {
                return false;
            }
            return emails.All(e => !string.IsNullOrWhiteSpace(e) && EmailAddress.IsValid(e));
        }
    }
}
