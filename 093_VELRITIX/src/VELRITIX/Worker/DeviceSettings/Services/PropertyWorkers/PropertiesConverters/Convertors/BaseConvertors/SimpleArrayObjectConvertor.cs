/*
 * Converts a setting holding a list of T between a JSON string, settings XML and the device
 * controller's list values. Reading XML loads each Item into its own XmlDocument, passes it to the
 * subclass's CreateModelFrom, and serializes the list to JSON. Reading a RequestResult casts each
 * list entry to T, and building a set value parses the JSON back into a List<T>. Two virtual
 * hooks, empty by default, let subclasses adjust models on the way in and out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using Newtonsoft.Json;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors
{
    /// <summary>
    /// Converts object from string and to string Used for array case for example. But no for datagrid case when we have control reference to grid
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal abstract class SimpleArrayObjectConvertor<T> : ComplexTypeBaseDescriptor
    {
        /// <summary>
        /// Creates the model from.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns></returns>
        protected abstract T CreateModelFrom(XmlDocument doc);

        internal override string DesirializeMste(XElement element, int propertyId)
        {
            var model = new List<T>();
            // Descendants finds Item elements at any depth, not only direct children. An element
            // with no Items serializes to an empty JSON array.
            foreach (var item in element.Descendants("Item"))
            {
                var doc = new XmlDocument();
                doc.Load(item.CreateReader());
                T createdModel = CreateModelFrom(doc);
                model.Add(createdModel);
            }
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// Creates the set value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        internal override object CreateSetValue(object value)
        {
            if (value == null)
            {
                _log.LogError("SimpleArrayObjectConvertor.CreateSetValue value is null");
                return null;
            }

            // The parsed list passes through CreateSetValueModeifyModel before it is returned, so
            // a subclass can change entries in place.
            var model = JsonHelpers.CreateFromJsonString<List<T>>(value.ToString());
            CreateSetValueModeifyModel(model);

            return model;
        }

        /// <summary>
        /// Creates the set value modeify model.
        /// </summary>
        /// <param name="model">The model.</param>
        internal virtual void CreateSetValueModeifyModel(List<T> model)
        {
        }

        internal override string GetProperty(RequestResult result)
        {
            var value = result.getValue();
            var models = new List<T>();

            // A null value, or one that is not an IList, gives a null property.
            if (value != null)
            {
                var list = value as System.Collections.IList;
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        // A single entry that is not a T, including a null entry, aborts the whole
                        // list with null rather than skipping that entry.
                        if (!(item is T))
                        {
                            _log.LogError("SimpleArrayObjectConvertor.GetProperty item is null");
                            return null;
                        }

                        var model = (T)item;

                        // Each model goes through GetPropertyModeifyModel before it is added. An
                        // empty device list serializes as an empty JSON array, not null.
                        GetPropertyModeifyModel(model);
                        models.Add(model);
                    }

                    return JsonHelpers.Serialize(models);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the property modeify model.
        /// </summary>
        /// <param name="model">The model.</param>
        internal virtual void GetPropertyModeifyModel(T model)
        {
        }
    }
}
