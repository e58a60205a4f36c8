/*
 * Creates a MessageBoard for the SimpleArrayObjectConvertor base by letting the new object parse
 * the XML document's root element.
 */
using System.Xml;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace DeviceAdapters;

class MessageBoardConverter : SimpleArrayObjectConvertor<MessageBoard>
{
    protected override MessageBoard SetAccessOverride(XmlDocument element)
    {
        var account = new MessageBoard();
        account.ParceXmlElement(element.DocumentElement!);
        return account; 
    }

}
