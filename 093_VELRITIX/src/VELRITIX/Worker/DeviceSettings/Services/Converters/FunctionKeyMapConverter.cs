/*
 * Converts a function key assignment between a UI JSON list of two strings and a two-element
 * string array for the device. Plain modes go through the inherited value map. Entries whose first
 * part names a function-like item type travel as a "type_value" string, which is split on the way
 * to the device and rejoined on the way back. The static helpers reduce a UI value to its first
 * string and read the first Item value from device XML.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
    public class FunctionKeyMapConverter : MapConverter
    {
        private static readonly ILogger<FunctionKeyMapConverter> logger = Logger.Create<FunctionKeyMapConverter>();

        /// <summary>
        /// The mste argument decides which MapValue field is matched against device strings in
        /// MsteToUi.
        /// </summary>
        public FunctionKeyMapConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Api) : base(values, mste)
        {
        }

        public override object UiToMste(object uiValue)
        {
            string[] functionSet = null;
            var keys = JsonConvert.DeserializeObject<List<string>>(uiValue.ToString());
            if (keys != null && keys.Count == 2)
            {
                // Two equal strings mean a plain mode: it is mapped through the base converter and
                // paired with an empty second part, so ["Copy", "Copy"] gives [mapped "Copy", ""].
                if (keys[0].Equals(keys[1]))
                {
                    var officeMode = base.UiToMste(keys[0]);
                    functionSet = new string[] { officeMode.ToString(), string.Empty };
                }
                else
                {
                    // Otherwise the second string must be "type_value": "Function_12" gives
                    // ["Function", "12"], while a string with no underscore or with more than one
                    // gives null.
                    string[] functionKey = keys[1].Split('_');
                    if (functionKey.Length == 2)
                    {
                        functionSet = new string[] { functionKey[0], functionKey[1] };
                    }
                }
            }

            return functionSet;
        }

        public override object MsteToUi(object msteValue, byte spType)
        {
            string res = null;

            if (msteValue != null)
            {
                var functionSet = msteValue as string[];
                if (functionSet != null && functionSet.Length == 2)
                {
                    // These three type names mark entries sent as their raw pair, so they are
                    // rejoined with an underscore, the reverse of the split in UiToMste.
                    if (functionSet[0].Equals(HomeMenuMainFunctionalityAreaItemType.SystemFunctionOrFeature.ToString()) || functionSet[0].Equals(HomeMenuMainFunctionalityAreaItemType.Function.ToString()) || functionSet[0].Equals(HomeMenuMainFunctionalityAreaItemType.IconItem.ToString()))
                    {
                        res = functionSet[0] + "_" + functionSet[1];
                    }
                    else
                    {
                        // Any other first part is looked up in the map, and no match gives null.
                        string homeMenu = functionSet[0].ToString();

                        // Both sides are compared in lower case, so the letter case of the
                        // device string does not matter.
                        res = Values.FirstOrDefault(x => homeMenu.ToLower() == getValueForKey(x)?.ToLower())?.GetUIValue(spType);
                    }
                }

            }
            return res;

            // Picks the MapValue field that matches the configured Mste type; ApiString shares the
            // Mste field, and any other type throws.
            string getValueForKey(MapValue x)
            {
                string key = null;
                switch (Mste)
                {
                    case MsteValueType.Api:
                        key = x.ApiValue;
                        break;
                    case MsteValueType.Ui:
                        key = x.UIValue;
                        break;
                    case MsteValueType.Mste:
                    case MsteValueType.ApiString:
                        key = x.MsteValue;
                        break;
                    default:
                        throw new InvalidOperationException($"Unexpected mste value type: {Mste}");
                }

                return key;
            }
        }

        /// <summary>
        /// Reduces a UI value to the first of its two strings, or to an empty string when the JSON
        /// is not a two-element list.
        /// </summary>
        public static string SimplifySetValue(object value)
        {
            string res = string.Empty;
            var keys = JsonConvert.DeserializeObject<List<string>>(value.ToString());
            if (keys != null && keys.Count == 2)
            {
                res = keys[0];
            }

            return res;
        }

        /// <summary>
        /// Collects the value attribute of every Item descendant, logging and skipping items
        /// without one. It returns the first value, or null when that value is one of the three raw
        /// type names. It reads list[0], so the element needs at least one Item with a value.
        /// </summary>
        public static string DesirializeMste(XElement element, int propertyId)
        {
            var list = new List<string>();
            foreach (var i in element.Descendants("Item"))
            {
                var attribute = i.Attribute("value");
                if (attribute == null)
                {
                    logger.LogError($"FunctionKeyMapConverter. DesirializeMste. Cannot get value attribute {i}");
                    continue;
                }

                list.Add(attribute.Value);
            }
            
            var officeMode = list[0];
            if (officeMode.Equals(HomeMenuMainFunctionalityAreaItemType.SystemFunctionOrFeature.ToString()) || officeMode.Equals(HomeMenuMainFunctionalityAreaItemType.Function.ToString()) || officeMode.Equals(HomeMenuMainFunctionalityAreaItemType.IconItem.ToString()))
            {
                return null;
            }
            else
            {
                return officeMode;
            }
        }
    }
}
