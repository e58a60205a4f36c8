/*
 * Builds each IPSecRule by parsing the XmlDocument's root element with ParceXmlElement, and
 * returns the model without further changes.
 */
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class IpSecConvertor : SimpleArrayObjectConvertor<IPSecRule>
{
    protected override IPSecRule CreateModelFrom(XmlDocument doc)
    {
        var model = new IPSecRule();
        model.ParceXmlElement(doc.DocumentElement);
        return model;
    }
}
