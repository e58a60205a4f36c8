/*
 * Builds an EncryptionProtocol from the root element of an XML document. Any of its five protocol
 * fields left null is replaced with an empty string, so callers always get non-null strings for
 * them.
 */
using System.Xml;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace DeviceAdapters;
class EncryptionProtocolConverter : SimpleObjectConverter<EncryptionProtocol>
{
    protected override EncryptionProtocol ConvertFromXmlDocument(XmlDocument element)
    {
        var res = new EncryptionProtocol();
        res.ParceXmlElement(element.DocumentElement!);
        if (res.Des == null)
        {
            res.Des = "";
        }
        if (res._3Des == null)
        {
            res._3Des = "";
        }
        if (res.Aes == null)
        {
            res.Aes = "";
        }
        if (res.Arc_four == null)
        {
            res.Arc_four = "";
        }
        if (res.Aes_gcm == null)
        {
            res.Aes_gcm = "";
        }
        return res;
    }
}
