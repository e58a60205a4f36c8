/*
 * Builds an EncryptionProtocol from the root element of the given XmlDocument. It then replaces
 * any cipher field left null by parsing with an empty string, checking each field on its own. The
 * returned model never has null in Des, _3Des, Aes, Arc_four or Aes_gcm.
 */
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class SslEncyptionGridConvertor : SimpleObjectConvertor<EncryptionProtocol>
{
    protected override EncryptionProtocol CreateModelFrom(XmlDocument doc)
    {
        var model = new EncryptionProtocol();
        model.ParceXmlElement(doc.DocumentElement);
        if (model.Des == null)
        {
            model.Des = "";
        }
        if (model._3Des == null)
        {
            model._3Des = "";
        }
        if (model.Aes == null)
        {
            model.Aes = "";
        }

        if (model.Arc_four == null)
        {
            model.Arc_four = "";
        }
        if (model.Aes_gcm == null)
        {
            model.Aes_gcm = "";
        }
        return model;
    }
}
