/*
 * Builds a LogicalPrinter for the SimpleArrayObjectConvertor base, filling it through the
 * BaseDeviceControllerType parsing routine applied to the root element.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class LogicalPrinterConvertor : SimpleArrayObjectConvertor<LogicalPrinter>
    {
        protected override LogicalPrinter CreateModelFrom(XmlDocument doc)
        {
            var result = new LogicalPrinter();
            ((BaseDeviceControllerType)result).ParceXmlElement(doc.DocumentElement);

            return result;
        }
    }
}
