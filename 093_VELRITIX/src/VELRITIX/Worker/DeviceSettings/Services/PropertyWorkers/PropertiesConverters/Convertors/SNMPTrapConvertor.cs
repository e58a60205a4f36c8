/*
 * Builds a TrapRecipient for the SimpleArrayObjectConvertor base, filling it through the
 * BaseDeviceControllerType parsing routine applied to the root element.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class SNMPTrapConvertor : SimpleArrayObjectConvertor<TrapRecipient>
    {
        protected override TrapRecipient CreateModelFrom(XmlDocument doc)
        {
            var result = new TrapRecipient();
            ((BaseDeviceControllerType)result).ParceXmlElement(doc.DocumentElement);

            return result;
        }
    }
}
