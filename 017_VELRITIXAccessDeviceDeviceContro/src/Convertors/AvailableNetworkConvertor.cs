using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// An available network convertor.
    /// </summary>
    internal class AvailableNetworkConvertor : IPropertyConvertor
    {
        /// <summary>
        /// The wired.
        /// </summary>
        public const string WIRED = "Wired network";

        /// <summary>
        /// The wireless.
        /// </summary>
        public const string WIRELESS = "Wireless network";

        /// <summary>
        /// The Wi-Fi direct.
        /// </summary>
        public const string WIFI_DIRECT = "Wi-Fi Direct network";

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="propertiesList">A property list.</param>
        public void Initialize(List<XmlNode> propertiesList, KmwsProperty kmwsProperty)
        {
        }

        /// <summary>
        /// Vo2Ui.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <returns>An array list.</returns>
        public object Vo2Ui(object vo)
        {
            // Null input gives an empty list, not null.
            var networkLabels = new ArrayList();
            if (vo != null)
            {
                // A non-null input that is not an AVAILABLE_NETWORK_TYPE networkLabels throws
                // InvalidCastException to the caller.
                var voArray = (AVAILABLE_NETWORK_TYPE[])vo;
                foreach (var item in voArray)
                {
                    // Enum values without a label are dropped, so the list can be shorter than the
                    // input.
                    switch (item)
                    {
                        case AVAILABLE_NETWORK_TYPE.WIRED:
                            networkLabels.Add(WIRED);
                            break;
                        case AVAILABLE_NETWORK_TYPE.WIRELESS:
                            networkLabels.Add(WIRELESS);
                            break;
                        case AVAILABLE_NETWORK_TYPE.WIFIDIRECT:
                            networkLabels.Add(WIFI_DIRECT);
                            break;
                        default:
                            break;
                    }
                }
            }

            return networkLabels;
        }

        /// <summary>
        /// Ui2Vo.
        /// </summary>
        /// <param name="ui">User interface.</param>
        /// <returns>An object.</returns>
        public object Ui2Vo(object ui)
        {
            // convert data to list for operate
            var list = new List<AVAILABLE_NETWORK_TYPE>();

            if (ui == null)
            {
                return null;
            }

            var uiAsEnumerable = ui as IEnumerable;
            // Equals(0) is false for any collection, so an empty input still reaches the loop and
            // gives an empty array.
            if (uiAsEnumerable == null || uiAsEnumerable.Equals(0))
            {
                return null;
            }

            // Items must be strings or the cast throws; text that does not exactly match a label
            // is skipped.
            foreach (string item in uiAsEnumerable)
            {
                switch (item)
                {
                    case WIRED:
                        list.Add(AVAILABLE_NETWORK_TYPE.WIRED);
                        break;
                    case WIRELESS:
                        list.Add(AVAILABLE_NETWORK_TYPE.WIRELESS);
                        break;
                    case WIFI_DIRECT:
                        list.Add(AVAILABLE_NETWORK_TYPE.WIFIDIRECT);
                        break;
                    default:
                        break;
                }
            }

            // convert back to array
            return list.ToArray();
        }
    }
}
