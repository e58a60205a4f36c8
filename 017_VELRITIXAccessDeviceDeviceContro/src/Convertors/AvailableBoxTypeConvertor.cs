using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// An available box types convertor.
    /// </summary>
    internal class AvailableBoxTypeConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="propertiesList">A list of Kmw xml nodes.</param>
        public void Initialize(List<XmlNode> propertiesList, KmwsProperty kmwsProperty)
        {
        }

        /// <summary>
        /// Vo2Ui.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <returns>Yes or No.</returns>
        public object Vo2Ui(object vo)
        {
            // Cast value object (array of AVAILABLE_BOX_TYPE objects)
            if (!(vo is AVAILABLE_BOX_TYPE[]))
            {
                // Any input that is not an AVAILABLE_BOX_TYPE array, including null, gives null.
                return null;
            }

            var availableBoxTypeItems = (AVAILABLE_BOX_TYPE[])vo;

            // Default: External memory is available
            var externalMemoryAvailability = "Yes";

            // Check values
            foreach (var availableBoxTypeItem in availableBoxTypeItems)
            {
                // Any NONE entry makes the result "No", whatever other entries there are.
                if (availableBoxTypeItem.ToString().Equals("NONE"))
                {
                    externalMemoryAvailability = "No";
                }
                else if (availableBoxTypeItem.ToString().Equals("USB_BOX") && availableBoxTypeItems.Length.Equals(1))
                {
                    // If query returns array with only 1 element which equals "USB_BOX", the device claims that it doesn't support External Memory functionality
                    externalMemoryAvailability = "No";
                }
            }

            // An empty array keeps the default of "Yes".
            return externalMemoryAvailability;
        }

        /// <summary>
        /// Ui2Vo.
        /// </summary>
        /// <param name="ui">User interface.</param>
        /// <returns>An ui object.</returns>
        public object Ui2Vo(object ui)
        {
            return ui;
        }
    }
}
