/*
 * Builds a TSLVesrion from the root element of the given XmlDocument. It replaces each of Ssl3,
 * Tls1 and Tls2 left null by parsing with an empty string, so none of them is null in the returned
 * model.
 */
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Types;


namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class SslTlsVersionGridConvertor: SimpleObjectConvertor<TSLVesrion>
{
    protected override TSLVesrion CreateModelFrom(XmlDocument doc)
    {
        var model = new TSLVesrion();
        model.ParceXmlElement(doc.DocumentElement);
        if (model.Ssl3 == null)
        {
            model.Ssl3 = "";
        }
        if (model.Tls1 == null)
        {
            model.Tls1 = "";
        }
        if (model.Tls2 == null)
        {
            model.Tls2 = "";
        }
        return model;
    }
}
