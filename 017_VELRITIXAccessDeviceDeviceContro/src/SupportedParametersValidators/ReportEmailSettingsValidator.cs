/*
 * Goes through a list of report e-mail settings and, for each event report item that has a value,
 * clears it to null when its capability id is absent. Unsupported items are corrected in place
 * rather than rejected, and the result reported stays true.
 */
using VELRITIX.AccessDevice.DeviceController.Convertors;
using VELRITIX.AccessDevice.DeviceController.Types;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <inheritdoc />
    internal class ReportEmailSettingsValidator : SupportedParametersBaseValidator
    {
        /// <inheritdoc />
        public override bool IsValid(object value)
        {
            bool result = true;

            if (value is IList valueList)
            {
                // Each element is cast to ReportEmailSetting, so an element of another type throws
                // InvalidCastException.
                foreach (ReportEmailSetting item in valueList)
                {
                    result &= this.IsValidItem(item);

                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        private bool IsValidItem(ReportEmailSetting setting)
        {
            bool result = true;

            // Each mapping pairs a getter and setter on EventReportItems with the capability id
            // that must be present for that item to be kept.
            foreach (var mapping in PropertyMapper.EVENT_REPORT_ITEM_PROPERTIES)
            {
                var val = mapping.UIValueGetter(setting.EventReportItems);

                // Items that are already null are left alone whatever the capability holds.
                if (val != null)
                {
                    if (!Capability.ContainsKey(mapping.SupportedParametersPropertyId))
                    {
                        mapping.UIValueSetter(setting.EventReportItems, null);
                    }
                }
            }

            return result;
        }
    }
}
