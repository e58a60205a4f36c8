/*
 * Turns a function key capability entry into three lists of label pairs, one for each of its
 * function_key1, function_key2 and function_key3 arrays. Initialize fills a map from device
 * item_type names to UI labels, using each node's vo and ui attributes. ToDictionary reads each
 * key's item_type through GetObject. PROGRAM and APPLICATION keep their ids, and any other type is
 * looked up in the map and paired with an empty value. Ui2Vo returns null, so nothing is converted
 * back.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// An available functions convertor.
    /// </summary>
    internal class AvailableFunctionKeysConvertor : IPropertyConvertor
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger<AvailableFunctionKeysConvertor> _logger = Logger.Create<AvailableFunctionKeysConvertor>();

        /// <summary>
        /// The function key assign items.
        /// </summary>
        private readonly Dictionary<string, string> FunctionKeyAssignItems = new Dictionary<string, string>();

        /// <summary>
        /// The kmws property.
        /// </summary>
        private KmwsProperty _kmwsProperty;

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="propertiesList">A list of Kmw xml nodes.</param>
        public void Initialize(List<XmlNode> propertiesList, KmwsProperty kmwsProperty)
        {
            // Each vo/ui pair is stored through the indexer, so a repeated vo value overwrites the
            // earlier label. A node missing either attribute throws and is logged and skipped.
            for (int i = 0; i < propertiesList.Count; i++)
            {
                try
                {
                    XmlNode p = propertiesList[i];
                    if (p.Attributes is not null)
                    {
                        var index = p.Attributes.GetNamedItem("vo").Value;
                        var value = p.Attributes.GetNamedItem("ui").Value;
                        this.FunctionKeyAssignItems[index] = value;
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError("Exception while initializing MapEnumConvertor", e);
                }
            }

            this._kmwsProperty = kmwsProperty;
        }

        /// <summary>
        /// Vo2Ui.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <returns>An object.</returns>
        public object Vo2Ui(object vo)
        {
            // The three slots start as null. If an exception stops the conversion part-way, the
            // slots already filled are kept and the rest stay null.
            var result = new List<KeyValuePair<string, string>>[3];

            try
            {
                // A vo of any other type makes the as-cast yield null. The first field access then
                // throws, and an array of three nulls is returned after logging.
                var functionKeys = vo as FUNCTION_KEY_ASSIGN_ITEM_INFORMATION_CAPABILITY_ENTRY;
                result[0] = this.ToDictionary(functionKeys.function_key1);
                result[1] = this.ToDictionary(functionKeys.function_key2);
                result[2] = this.ToDictionary(functionKeys.function_key3);
            }
            catch (Exception e)
            {
                _logger.LogError("Exception in Vo2Ui()", e);
            }

            return result;
        }

        /// <summary>
        /// To dictionary.
        /// </summary>
        /// <param name="keyArray">Key array.</param>
        /// <returns>A key value pair.</returns>
        private List<KeyValuePair<string, string>> ToDictionary(FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] keyArray)
        {
            var result = new List<KeyValuePair<string, string>>();
            string itemType = null;

            // A null key array throws here, and the exception surfaces in Vo2Ui's catch.
            foreach (var key in keyArray)
            {
                // GetObject returns null when item_type is missing or not specified. ToString then
                // throws, which ends the whole conversion in Vo2Ui's catch.
                itemType = this.GetObject(key, "item_type").ToString();
                switch (itemType)
                {
                    case "PROGRAM":
                        result.Add(new KeyValuePair<string, string>("PROGRAM", this.GetObject(key, "program_id").ToString()));
                        break;
                    case "APPLICATION":
                        result.Add(new KeyValuePair<string, string>("APPLICATION", this.GetObject(key, "application_id").ToString()));
                        break;
                    default:
                        // An item_type with no mapping from Initialize throws
                        // KeyNotFoundException. Example: with a map entry whose vo is X and whose
                        // ui is Y, a key of type X becomes the pair (Y, "").
                        result.Add(new KeyValuePair<string, string>(this.FunctionKeyAssignItems[itemType], string.Empty));
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// GetObject method.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <param name="property">Property.</param>
        /// <returns>An object.</returns>
        private object GetObject(object vo, string property)
        {
            try
            {
                // A missing property, or an XSpecified flag that is false or cannot be parsed,
                // makes this lookup return null.
                var specifiedProperty = property + "Specified";
                var propertyInfo = vo.GetType().GetProperty(property);
                var specifiedPropertyInfo = vo.GetType().GetProperty(specifiedProperty);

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

        /// <summary>
        /// Ui2Vo.
        /// </summary>
        /// <param name="ui">User interface.</param>
        /// <returns>An object.</returns>
        public object Ui2Vo(object ui)
        {
            // Always null: function key assignments are not converted back.
            return null;
        }
    }
}
