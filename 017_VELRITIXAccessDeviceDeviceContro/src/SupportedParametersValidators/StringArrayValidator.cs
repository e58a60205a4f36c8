/*
 * Accepts a string collection when at least one capability entry contains every non-empty string
 * in it; an empty Capability always rejects.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <inheritdoc />
    internal class StringArrayValidator : SupportedParametersBaseValidator
    {
        /// <inheritdoc />
        public override bool IsValid(object value)
        {
            return this.Capability.Any(row =>
            {
                var valList = value as IEnumerable;

                // Null or empty strings are skipped; for example ["A", ""] passes against an entry
                // holding "A".
                foreach (string item in valList)
                {
                    if (!string.IsNullOrEmpty(item) && !row.Value.Contains(item))
                    {
                        return false;
                    }
                }

                return true;
            });
        }
    }
}
