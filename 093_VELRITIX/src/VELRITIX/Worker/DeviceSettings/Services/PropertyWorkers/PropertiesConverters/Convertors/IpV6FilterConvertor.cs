/*
 * Builds an IPv6Filter for the SimpleArrayObjectConvertor base, filling it through the
 * BaseDeviceControllerType parsing routine applied to the root element.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class IpV6FilterConvertor : SimpleArrayObjectConvertor<IPv6Filter>
    {
        protected override IPv6Filter CreateModelFrom(XmlDocument doc)
        {
            var result = new IPv6Filter();
            ((BaseDeviceControllerType) result).ParceXmlElement(doc.DocumentElement);

            return result;
        }
    }
}
