/*
 * Builds each EnergySavingTimer by parsing the root element of the given XmlDocument with
 * ParceXmlElement, and returns the model exactly as parsed.
 */
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class WeeklyTimerSettingsScheduleConvertor : SimpleArrayObjectConvertor<EnergySavingTimer>
{
    protected override EnergySavingTimer CreateModelFrom(XmlDocument doc)
    {
        var model = new EnergySavingTimer();
        model.ParceXmlElement(doc.DocumentElement);
        return model;
    }
}
