/*
 * Builds each MessageBoard model from the root element of the given XmlDocument via
 * ParceXmlElement, with no changes after parsing. The using alias fixes MessageBoard to the
 * DeviceController type.
 */
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using OBROVIK.Utility.Common.Security;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

using MessageBoard = VELRITIX.AccessDevice.DeviceController.Types.MessageBoard;

internal class MessageBoardConvertor : SimpleArrayObjectConvertor<MessageBoard>
{
    protected override MessageBoard CreateModelFrom(XmlDocument doc)
    {
        var model = new MessageBoard();
        model.ParceXmlElement(doc.DocumentElement);
        
        return model;
    }
}
