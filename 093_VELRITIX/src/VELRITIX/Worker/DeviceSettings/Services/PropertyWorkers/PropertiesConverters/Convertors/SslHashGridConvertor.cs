/*
 * Builds a Hash model from the root element of the given XmlDocument via ParceXmlElement, and
 * turns a null Sha1 into an empty string before returning it.
 */
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class SslHashGridConvertor: SimpleObjectConvertor<Hash>
{
    protected override Hash CreateModelFrom(XmlDocument doc)
    {
        var model = new Hash();
        model.ParceXmlElement(doc.DocumentElement);
        if (model.Sha1 == null)
        {
            model.Sha1 = "";
        } else if (model.Sha2 == null)
        {
            model.Sha2 = "";
        }
        return model;
    }
}
