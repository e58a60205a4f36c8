/*
 * Creates a Hash from the XML document's root element and turns a null Sha1 into an empty string.
 * Sha2 is defaulted only when Sha1 was already present.
 */
using System.Xml;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace DeviceAdapters;

internal class HashConverter : SimpleObjectConverter<Hash>
{
    protected override Hash ConvertFromXmlDocument(XmlDocument element)
    {
        var res = new Hash();
        res.ParceXmlElement(element.DocumentElement!);
        if (res.Sha1 == null)
        {
            res.Sha1 = "";
        }
        else if (res.Sha2 == null)
        {
            res.Sha2 = "";
        }
        return res;
    }
}
