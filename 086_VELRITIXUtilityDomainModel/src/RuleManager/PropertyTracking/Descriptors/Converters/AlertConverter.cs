/*
 * Converts device alert data to and from the TrackedDeviceAlert enum. ConvertToString merges a
 * whole list of DeviceAlert objects into one combined value and prints it, and ConvertFromString
 * parses that text back. ConvertToTrackedDeviceAlert maps a single alert with the same code table,
 * so the two switches must stay in step.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    public class AlertConverter : IPropertyValueConverter
    {
        /// <summary>
        /// Converts a string to some type of object
        /// </summary>
        /// <param name="value">string to convert</param>
        /// <returns>Returns an object</returns>
        public object ConvertFromString(string value)
        {
            // Enum.Parse takes a member name, a comma-separated list of names (which it ORs
            // together) or a numeric string; other text throws ArgumentException and null throws
            // ArgumentNullException.
            return Enum.Parse(typeof(TrackedDeviceAlert), value);
        }

        /// <summary>
        /// Converts some type of object to a string
        /// </summary>
        /// <param name="value">The object to convert</param>
        /// <returns>Returns a string</returns>
        public string ConvertToString(object value)
        {
            // An existing TrackedDeviceAlert is printed as it is; a null or any other type falls
            // through to None at the end.
            if (value is TrackedDeviceAlert)
                return value.ToString();
            else if (value is IEnumerable<DeviceAlert>)
            {

                // The result starts at None and each recognised code ORs in its flag; for example,
                // alerts Jam, CoverOpen and Jam again give PaperJam | CoverOpen, since ORing the
                // same flag twice changes nothing.
                TrackedDeviceAlert alert = TrackedDeviceAlert.None;
                foreach (DeviceAlert deviceAlert in value as IEnumerable<DeviceAlert>)
                {
                    // Codes outside the table reach the default branch and add nothing, so an
                    // empty list, or one holding only such codes, yields None.
                    switch (deviceAlert.Code)
                    {
                        case AlertCode.Jam:
                            alert |= TrackedDeviceAlert.PaperJam;
                            break;
                        case AlertCode.CoverOpen:
                            alert |= TrackedDeviceAlert.CoverOpen;
                            break;
                        case AlertCode.MarkerTonerAlmostEmpty:
                            alert |= TrackedDeviceAlert.TonerLow;
                            break;
                        case AlertCode.MarkerTonerEmpty:
                            alert |= TrackedDeviceAlert.TonerEmpty;
                            break;
                        case AlertCode.InputMediaSupplyLow:
                            alert |= TrackedDeviceAlert.PaperLow;
                            break;
                        case AlertCode.InputMediaSupplyEmpty:
                            alert |= TrackedDeviceAlert.NoPaper;
                            break;
                        case AlertCode.SubunitUnrecoverableFailure:
                            alert |= TrackedDeviceAlert.CallForService;
                            break;
                        // Both OPC life codes map to the same TimeForMaintance flag, so the result
                        // cannot tell them apart.
                        case AlertCode.MarkerOpcLifeAlmostOver:
                        case AlertCode.MarkerOpcLifeOver:
                            alert |= TrackedDeviceAlert.TimeForMaintance;
                            break;
                        case AlertCode.MarkerWasteTonerReceptacleAlmostFull:
                            alert |= TrackedDeviceAlert.WasteTonerBoxAlmostFull;
                            break;
                        case AlertCode.MarkerWasteTonerReceptacleFull:
                            alert |= TrackedDeviceAlert.WasteTonerBoxFull;
                            break;
                        default:
                            break;
                    }
                }

                // The combined value is printed so that ConvertFromString can parse it back to the
                // same enum value.
                return alert.ToString();
            }

            return TrackedDeviceAlert.None.ToString();
        }

        /// <summary>
        /// Maps one alert to exactly one flag with the same code table as the loop above; an
        /// unlisted code returns None.
        /// </summary>
        public TrackedDeviceAlert ConvertToTrackedDeviceAlert(DeviceAlert deviceAlert)
        {
            switch (deviceAlert.Code)
            {
                case AlertCode.Jam:
                    return TrackedDeviceAlert.PaperJam;
                case AlertCode.CoverOpen:
                    return TrackedDeviceAlert.CoverOpen;
                case AlertCode.MarkerTonerAlmostEmpty:
                    return TrackedDeviceAlert.TonerLow;
                case AlertCode.MarkerTonerEmpty:
                    return TrackedDeviceAlert.TonerEmpty;
                case AlertCode.InputMediaSupplyLow:
                    return TrackedDeviceAlert.PaperLow;
                case AlertCode.InputMediaSupplyEmpty:
                    return TrackedDeviceAlert.NoPaper;
                case AlertCode.SubunitUnrecoverableFailure:
                    return TrackedDeviceAlert.CallForService;
                case AlertCode.MarkerOpcLifeAlmostOver:
                case AlertCode.MarkerOpcLifeOver:
                    return TrackedDeviceAlert.TimeForMaintance;
                case AlertCode.MarkerWasteTonerReceptacleAlmostFull:
                    return TrackedDeviceAlert.WasteTonerBoxAlmostFull;
                case AlertCode.MarkerWasteTonerReceptacleFull:
                    return TrackedDeviceAlert.WasteTonerBoxFull;
                default:
                    return TrackedDeviceAlert.None;
            }
        }
    }
}
