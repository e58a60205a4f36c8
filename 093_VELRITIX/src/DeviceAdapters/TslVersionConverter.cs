/*
 * Creates a TSLVesrion from the XML document's root element. Null Ssl3, Tls1, Tls2 or Tls3 values
 * are swapped for empty strings, so none of those four fields is returned null.
 */
using System.Xml;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace DeviceAdapters;

class TslVersionConverter : SimpleObjectConverter<TSLVesrion>
{
    protected override TSLVesrion ConvertFromXmlDocument(XmlDocument element)
    {
        var res = new TSLVesrion();
        res.ParceXmlElement(element.DocumentElement!);
        if (res.Ssl3 == null)
        {
            res.Ssl3 = "";
        }
        if (res.Tls1 == null)
        {
            res.Tls1 = "";
        }
        if (res.Tls2 == null)
        {
            res.Tls2 = "";
        }
        if (res.Tls3 == null)
        {
            res.Tls3 = "";
        }
        return res;
    }
}
