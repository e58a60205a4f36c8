/*
 * Translates two device display settings between enum values and the English labels a user
 * interface shows, choosing the enum by the numeric function ID of the property it is bound to.
 * Initialize stores that property, and Vo2Ui and Ui2Vo both read its function ID on every call, so
 * Initialize must run first. Vo2Ui turns an enum into a label and Ui2Vo turns a label back into
 * the matching enum value.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Only function IDs 60691 (display information) and 60692 (cumulative unit) are handled; any
    /// other ID makes both directions return null.
    /// </summary>
    internal class CO2EmissionConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Set by Initialize and read on every non-null conversion; if it is still null, those
        /// calls throw NullReferenceException.
        /// </summary>
        private KmwsDeviceController.KmwsProperty _property;

        /// <summary>
        /// The XML nodes are not used; only the property is kept.
        /// </summary>
        public void Initialize(List<XmlNode> nodes, KmwsDeviceController.KmwsProperty property)
        {
            this._property = property;
        }

        /// <summary>
        /// Example: with ID 60692 and CO2_ACCUMULATION_TYPE.MONTHLY the result is "Year".
        /// </summary>
        public object Vo2Ui(object key)
        {
            object retVal = null;
            // A null key returns null before the property is read.
            if (key == null)
            {
                return retVal;
            }

            // The direct cast throws InvalidCastException if the key is not the enum that belongs
            // to this ID.
            if (_property.GetDeviceFunctionID() == 60691)
            {
                CO2_DISPAY_INFO_TYPE co2DispayInfoType = (CO2_DISPAY_INFO_TYPE)key;
                string str = "";
                if (co2DispayInfoType is CO2_DISPAY_INFO_TYPE)
                {
                    switch (co2DispayInfoType)
                    {
                        case CO2_DISPAY_INFO_TYPE.CO2_EMISSION:
                            str = "CO₂ emission";
                            break;
                        case CO2_DISPAY_INFO_TYPE.POWER_CONSUMPTION:
                            str = "Power consumption";
                            break;
                    }
                }
                // An enum value with no case yields an empty string rather than null.
                retVal = str;
            }
            else if (_property.GetDeviceFunctionID() == 60692)
            {
                CO2_ACCUMULATION_TYPE co2AccumulationType = (CO2_ACCUMULATION_TYPE)key;
                string str = "";
                if (co2AccumulationType is CO2_ACCUMULATION_TYPE)
                {
                    switch (co2AccumulationType)
                    {
                        case CO2_ACCUMULATION_TYPE.DAILY:
                            str = "Month";
                            break;
                        case CO2_ACCUMULATION_TYPE.MONTHLY:
                            str = "Year";
                            break;
                    }
                }
                retVal = str;
            }
            // Null when the function ID matched neither branch.
            return retVal;
        }

        /// <summary>
        /// Mirror of Vo2Ui: the same label strings map back to the same enum members, so a value
        /// survives a round trip.
        /// </summary>
        public object Ui2Vo(object key)
        {
            object retVal = null;
            // The entry only holds the value; the caller gets the boxed enum, not the entry.
            DEFAULT_DISPLAY_SETTING_ENTRY displaySettingEntry = new DEFAULT_DISPLAY_SETTING_ENTRY();

            // Null input gives null.
            if (key == null)
            {
                return retVal;
            }

            // The key is matched through ToString, so any object whose text equals a label is
            // accepted.
            if (_property.GetDeviceFunctionID() == 60691)
            {
                switch (key.ToString())
                {
                    case "CO₂ emission":
                        displaySettingEntry.display_information = CO2_DISPAY_INFO_TYPE.CO2_EMISSION;
                        displaySettingEntry.display_informationSpecified = true;
                        retVal = displaySettingEntry.display_information;
                        break;
                    case "Power consumption":
                        displaySettingEntry.display_information = CO2_DISPAY_INFO_TYPE.POWER_CONSUMPTION;
                        displaySettingEntry.display_informationSpecified = true;
                        retVal = displaySettingEntry.display_information;
                        break;
                }
                // Null if the text matched no label.
                return retVal;
            }

            // Example: "Month" gives CO2_ACCUMULATION_TYPE.DAILY.
            if (_property.GetDeviceFunctionID() == 60692)
            {
                switch (key.ToString())
                {
                    case "Month":
                        displaySettingEntry.cumulative_unit = CO2_ACCUMULATION_TYPE.DAILY;
                        displaySettingEntry.cumulative_unitSpecified = true;
                        retVal = displaySettingEntry.cumulative_unit;
                        break;
                    case "Year":
                        displaySettingEntry.cumulative_unit = CO2_ACCUMULATION_TYPE.MONTHLY;
                        displaySettingEntry.cumulative_unitSpecified = true;
                        retVal = displaySettingEntry.cumulative_unit;
                        break;
                }
            }

            // Null for unknown text or any other function ID.
            return retVal;
        }
    }
}
