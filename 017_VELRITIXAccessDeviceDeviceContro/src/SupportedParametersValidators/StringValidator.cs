/*
 * Accepts the value when its ToString text appears in any capability entry; no entries means
 * rejection.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using System;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <inheritdoc />
    internal class StringValidator : SupportedParametersBaseValidator
    {
        /// <inheritdoc />
        public override bool IsValid(object value)
        {
            return this.Capability.Any(row => row.Value.Contains(value.ToString()));
        }
    }
}
