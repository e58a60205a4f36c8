/*
 * Checks that each logical printer's numeric port lies within the inclusive min and max taken from
 * capability entry 2107214. Values that are not an ArrayList are accepted, and ports that are
 * empty or not numeric are skipped.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <inheritdoc />
    internal class LogicalPrinterValidator : SupportedParametersBaseValidator
    {
        /// <inheritdoc />
        public override bool IsValid(object value)
        {
            if (!(value is ArrayList valueList))
            {
                return true;
            }

            foreach (var row in Capability)
            {
                if (row.Key == 2107214)
                {
                    foreach (var _ in row.Value)
                    {
                        // The first two values of the entry are the inclusive min and max; an
                        // entry that is null, too short or not numeric adds no limit.
                        if (row.Value == null || row.Value.Count < 2 || !int.TryParse(row.Value[0], out var min) ||
                            !int.TryParse(row.Value[1], out var max))
                        {
                            continue;
                        }

                        foreach (LogicalPrinter item in valueList)
                        {
                            // For example, with bounds "1" and "100", port "101" fails the check,
                            // port "100" passes, and port "abc" is skipped.
                            if (string.IsNullOrEmpty(item.Port) || !int.TryParse(item.Port, out var val)) continue;
                            
                            if (val > max || val < min)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }
    }
}
