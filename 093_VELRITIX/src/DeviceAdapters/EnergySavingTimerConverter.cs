/*
 * Creates an EnergySavingTimer for the SimpleArrayObjectConvertor base by letting the new object
 * parse the XML document's root element.
 */
using System.Xml;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace DeviceAdapters;

class EnergySavingTimerConverter : SimpleArrayObjectConvertor<EnergySavingTimer>
{
    protected override EnergySavingTimer SetAccessOverride(XmlDocument element)
    {
        var account = new EnergySavingTimer();
        account.ParceXmlElement(element.DocumentElement!);
        return account;
    }
}
