/*
 * Handles a single MaintenanceMailSendingIntervalSetting rather than an array of them. It
 * overrides reading from XML, building the set value and reading the property so that each passes
 * one object. XML and device results both become a JSON text of one setting, and that JSON is
 * turned back into a setting for a set.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Worker.Base.Service;
using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class MaintenanceMailSendingIntervalSettingConverter : SimpleArrayObjectConvertor<MaintenanceMailSendingIntervalSetting>
    {
        protected override MaintenanceMailSendingIntervalSetting CreateModelFrom(XmlDocument doc)
        {
            var result = new MaintenanceMailSendingIntervalSetting();
            ((BaseDeviceControllerType)result).ParceXmlElement(doc.DocumentElement);

            return result;
        }

        internal override string DesirializeMste(XElement element, int propertyId)
        {
            var newMMSIS = new MaintenanceMailSendingIntervalSetting();

            // The whole element is loaded as the document root. CreateModelFrom therefore parses
            // the element itself and does not walk its Item children.
            var newDoc = new XmlDocument();
            newDoc.Load(element.CreateReader());

            return JsonConvert.SerializeObject(this.CreateModelFrom(newDoc));
        }

        internal override object CreateSetValue(object value)
        {
            // A null input stays null; any other value is read as the JSON text of one setting.
            if (value == null)
                return null;
            else
                return JsonHelpers.CreateFromJsonString<MaintenanceMailSendingIntervalSetting>(value.ToString());
        }

        internal override string GetProperty(RequestResult result)
        {
            // The as cast gives null when getValue returns null or an object of another type, and
            // both cases return null.
            var setting = result.getValue() as MaintenanceMailSendingIntervalSetting;
            if (setting != null)
                return JsonHelpers.Serialize(setting);
            else
                return null;
        }
    }
}
