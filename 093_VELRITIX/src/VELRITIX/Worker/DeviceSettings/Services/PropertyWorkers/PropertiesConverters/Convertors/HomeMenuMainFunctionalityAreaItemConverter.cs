/*
 * Moves home-menu items between device XML, JSON text and the value used for a set.
 * DesirializeMste walks every "Item" element, parses each through CreateModelFrom, marks it
 * available and serializes the whole list to JSON. CreateSetValue reverses that JSON into an
 * ArrayList of items.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class HomeMenuMainFunctionalityAreaItemConverter : SimpleArrayObjectConvertor<HomeMenuMainFunctionalityAreaItem>
    {
        protected override HomeMenuMainFunctionalityAreaItem CreateModelFrom(XmlDocument doc)
        {
            var setting = new HomeMenuMainFunctionalityAreaItem();
            ((BaseDeviceControllerType)setting).ParceXmlElement(doc.DocumentElement);

            return setting;
        }

        internal override object CreateSetValue(object value)
        {
            // A null input becomes an empty ArrayList, not null, so the caller always gets a list.
            if (value == null)
                return new ArrayList();
            else
                return new ArrayList(JsonConvert.DeserializeObject<List<HomeMenuMainFunctionalityAreaItem>>(value.ToString()));
        }

        internal override string DesirializeMste(XElement element, int propertyId)
        {
            var hmSettings = new List<HomeMenuMainFunctionalityAreaItem>();
            // Descendants matches "Item" elements at any depth below the element, not only its
            // direct children.
            var devItems = element.Descendants("Item");
            foreach (var item in devItems)
            {
                // Each item gets its own XmlDocument so that CreateModelFrom sees that item as the
                // DocumentElement it parses.
                var doc = new XmlDocument();
                doc.Load(item.CreateReader());
                var entry = this.CreateModelFrom(doc);
                // Every item read from XML is forced to Available = true, overriding whatever the
                // parse produced.
                entry.Available = true;
                hmSettings.Add(entry);
            }
            return JsonConvert.SerializeObject(hmSettings);
        }
    }
}
