/*
 * Builds a ReportEmailSetting for the SimpleArrayObjectConvertor base by handing the document's
 * root element to the BaseDeviceControllerType parsing routine, which fills the new object's
 * fields.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class EmailReportConvertor : SimpleArrayObjectConvertor<ReportEmailSetting>
    {
        protected override ReportEmailSetting CreateModelFrom(XmlDocument doc)
        {
            var setting = new ReportEmailSetting();
            ((BaseDeviceControllerType)setting).ParceXmlElement(doc.DocumentElement);

            return setting;
        }
    }
}
