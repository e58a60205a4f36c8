/*
 * Generic base for properties whose value is a single object of type T. Subclasses supply
 * CreateModelFrom to build T from XML, and DesirializeMste feeds it the element and serialises the
 * resulting model. CreateSetValue parses UI JSON into T, and GetProperty serialises a device value
 * only when it already is a T.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    internal abstract class SimpleObjectConvertor<T> : ComplexTypeBaseDescriptor
    {
        /// <summary>
        /// Creates the model from.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>System.Object.</returns>
        protected abstract T CreateModelFrom(XmlDocument doc);

        /// <summary>
        /// Creates the set value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.Object.</returns>
        internal override object? CreateSetValue(object value)
        {
            if (value == null)
            {
                _log.LogError("SimpleObjectConvertor.CreateSetValue item is null");
                return null;
            }

            return JsonHelpers.CreateFromJsonString<T>(value.ToString());

        }

        /// <summary>
        /// Deserializes the MSTE.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyId">The element.</param>
        /// <returns>System.String.</returns>
        internal override string DesirializeMste(XElement element, int propertyId)
        {
            var item = new XmlDocument();
            // Loading through a reader copies the XElement into the XmlDocument API that
            // CreateModelFrom expects; the model is then serialised with JsonConvert directly.
            item.Load(element.CreateReader());
            var model = CreateModelFrom(item);
            return JsonConvert.SerializeObject(model);

        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns>System.String.</returns>
        internal override string GetProperty(RequestResult result)
        {
            var objectValue = result.getValue();
            if (objectValue != null)
            {
                // A value of any other runtime type is not converted; it is logged and null is
                // returned.
                if (objectValue is T)
                {
                    return JsonHelpers.Serialize((T)objectValue);
                }
                
            }

            _log.LogError("SimpleObjectConvertor.GetProperty objectValue is null or type is incorrect");
            return null;
        }

    }
}
