/*
 * Builds an EnergySavingTimer for the SimpleArrayObjectConvertor base, filling it through the
 * BaseDeviceControllerType parsing routine applied to the root element.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class WeeklyTimerSettingsSchedultConvertor : SimpleArrayObjectConvertor<EnergySavingTimer>
    {
        protected override EnergySavingTimer CreateModelFrom(XmlDocument doc)
        {
            var setting = new EnergySavingTimer();
            ((BaseDeviceControllerType)setting).ParceXmlElement(doc.DocumentElement);

            return setting;
        }
    }
}
