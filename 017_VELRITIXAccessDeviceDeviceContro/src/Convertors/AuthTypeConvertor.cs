/*
 * Reads property paths of one or two dot-separated segments from XML and, for a value object,
 * collects the value found at each path into an ArrayList. GetObject performs one reflection step
 * and honours an XSpecified companion; Vo2Ui chains two such steps for a two-segment path. When no
 * path produced a value, Vo2Ui returns an ErrorResult instead of a list. Ui2Vo passes its input
 * through.
 */
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// An auth type convertor.
    /// </summary>
    internal class AuthTypeConvertor : IPropertyConvertor
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger<AuthTypeConvertor> _logger = Logger.Create<AuthTypeConvertor>();

        /// <summary>
        /// The specified property suffix.
        /// </summary>
        private const string SPECIFIED = "Specified";

        /// <summary>
        /// The properties.
        /// </summary>
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="propertiesList">A list of Kmw xml nodes.</param>
        public void Initialize(List<XmlNode> propertiesList, KmwsProperty kmwsProperty)
        {
            // A node without a property attribute makes GetNamedItem return null, so reading Value
            // throws; the node is logged and skipped.
            for (int i = 0; i < propertiesList.Count; i++)
            {
                try
                {
                    // Example: "Auth.Type" splits into ["Auth","Type"] and becomes key Auth with
                    // value Type, while "Auth" alone becomes key Auth with a null value.
                    string[] propertyArray = propertiesList[i].Attributes.GetNamedItem("property").Value.Split('.');
                    this.AddProperty(propertyArray);
                }
                catch (Exception e)
                {
                    _logger.LogError("Initialize(): Exception caught while initializing AuthTypeConvertor:", e);
                }
            }
        }

        /// <summary>
        /// Vo2Ui.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <returns>An object.</returns>
        public object Vo2Ui(object vo)
        {
            if (vo == null)
            {
                return null;
            }

            var list = new ArrayList();
            // Set only when at least one path added an entry. The list can be shorter than the
            // number of paths, because a two-segment path whose first step is null adds nothing.
            bool valueFound = false;

            foreach (var property in this._properties)
            {
                try
                {
                    var firstPropertyObject = this.GetObject(vo, property.Key);
                    // A single-segment path adds its value even when that value is null, and it
                    // still counts as found.
                    if (property.Value == null)
                    {
                        list.Add(firstPropertyObject);
                        valueFound = true;
                        continue;
                    }

                    // For a two-segment path, the second lookup runs on the result of the first.
                    // When the first step is null, the path is skipped and adds no slot.
                    if (firstPropertyObject != null)
                    {
                        var secondPropertyObject = this.GetObject(firstPropertyObject, property.Value);
                        list.Add(secondPropertyObject);
                        valueFound = true;
                        continue;
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError("Vo2Ui(): Exception caught for " + vo, e);
                }
            }

            // An error object, rather than an empty list, signals that none of the configured
            // paths matched.
            if (!valueFound)
            {
                _logger.LogError("Vo2Ui(): No value was found. Returning error.");
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return list;
        }

        /// <summary>
        /// Ui2Vo.
        /// </summary>
        /// <param name="ui">User interface.</param>
        /// <returns>An object.</returns>
        public object Ui2Vo(object ui)
        {
            // Pass-through; there is no reverse conversion.
            return ui;
        }

        /// <summary>
        /// Add property.
        /// </summary>
        /// <param name="properties">An array of properties.</param>
        private void AddProperty(string[] properties)
        {
            // Only one or two non-empty segments are accepted, so paths such as "a.b.c" or "a."
            // are dropped silently. The first segment is the key, so a later path sharing that key
            // is ignored and the first one wins.
            if (properties.Length == 2 && !string.IsNullOrEmpty(properties[0]) && !string.IsNullOrEmpty(properties[1]))
            {
                if (!this._properties.ContainsKey(properties[0]))
                {
                    this._properties.Add(properties[0], properties[1]);
                }
            }
            else if (properties.Length == 1 && !string.IsNullOrEmpty(properties[0]))
            {
                if (!this._properties.ContainsKey(properties[0]))
                {
                    this._properties.Add(properties[0], null);
                }
            }
        }

        /// <summary>
        /// Get object.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <param name="property">Property.</param>
        /// <returns>An object.</returns>
        private object GetObject(object vo, string property)
        {
            try
            {
                // Returns null when the property is missing (the null PropertyInfo throws into the
                // catch), when XSpecified is false, or when that flag cannot be parsed as a bool.
                // Without a Specified companion, the value is read directly.
                var specifiedProperty = property + SPECIFIED;
                var propertyInfo = vo.GetType().GetTypeInfo().GetProperty(property);
                var specifiedPropertyInfo = vo.GetType().GetTypeInfo().GetProperty(specifiedProperty);

                var specifiedBoolean = true;

                if (specifiedPropertyInfo != null)
                {
                    specifiedBoolean = bool.Parse(specifiedPropertyInfo.GetValue(vo, null).ToString());
                }

                if (specifiedBoolean)
                {
                    return propertyInfo.GetValue(vo, null);
                }
            }
            catch
            {
                return null;
            }

            return null;
        }
    }
}
