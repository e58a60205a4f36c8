/*
 * Accepts a value whose text parses as an int only if it lies within every capability entry's
 * inclusive min and max; null or non-numeric values pass.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <inheritdoc />
    internal class RangeValidator : SupportedParametersBaseValidator
    {
        /// <inheritdoc />
        public override bool IsValid(object value)
        {
            if (value != null && int.TryParse(value.ToString(), out var val))
            {
                foreach (var row in Capability)
                {
                    // Entries lacking two numeric bounds are skipped; bounds 0–10 and 5–20
                    // together accept only 5 through 10.
                    if (row.Value == null || row.Value.Count < 2 || !int.TryParse(row.Value[0], out var min) ||
                        !int.TryParse(row.Value[1], out var max))
                    {
                        continue;
                    }

                    if (val > max || val < min)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
