/*
 * Creates an IPSecRule for the SimpleArrayObjectConvertor base by letting the new rule parse the
 * XML document's root element.
 */
using System.Xml;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace DeviceAdapters;

internal class IPSecRuleConverter : SimpleArrayObjectConvertor<IPSecRule>
{
    protected override IPSecRule SetAccessOverride(XmlDocument element)
    {
        var account = new IPSecRule();
        account.ParceXmlElement(element.DocumentElement!);

        return account;
    }

}
