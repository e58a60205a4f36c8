/*
 * Builds an IPv4Filter for the SimpleArrayObjectConvertor base, filling it through the
 * BaseDeviceControllerType parsing routine applied to the document's root element.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using OBROVIK.Worker.Base.Service;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class IpV4FilterConvertor : SimpleArrayObjectConvertor<IPv4Filter>
    {
        protected override IPv4Filter CreateModelFrom(XmlDocument doc)
        {
            var result = new IPv4Filter();
            ((BaseDeviceControllerType)result).ParceXmlElement(doc.DocumentElement);

            return result;
        }
    }
}
