using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace OBROVIK.Utility.DomainModel.Validation
{
    /// <summary>
    /// Validates that a collection is present and has at least one entry.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class NotEmptyCollectionAttribute : ValidationAttribute
    {
        /// <inheritdoc/>
        public override bool IsValid(object value)
        {
            if (!(value is IEnumerable collection))
            {
                return false;
            }
            return collection.GetEnumerator().MoveNext();
        }
    }
}
