/*
 * Converts home menu functionality item lists between UI JSON and the device's
 * FunctionalityItemCollection. UiToMste parses the UI list into a collection, and MsteToUi
 * serializes a device collection back to JSON. DesirializeMste builds the same JSON from device
 * XML, one item per Item element. The SimplifySetValue overloads reduce a JSON list to a JSON
 * array of item names, optionally limited to items that are not of the three function-like types.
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
using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
    public class HomeMenuConverter : ConverterInfo
    {
        private static readonly ILogger<HomeMenuConverter> logger = Logger.Create<HomeMenuConverter>();
        private int propertyId;

        /// <summary>
        /// A null propertyId becomes 0, which makes MsteToUi return an empty list.
        /// </summary>
        public HomeMenuConverter(MsteValueType mste = MsteValueType.Mste, int? propertyId = 0)
        {
            Mste = mste;
            this.propertyId = propertyId.GetValueOrDefault();
        }

        public override object UiToMste(object uiValue)
        {
            FunctionalityItemCollection functionalityItemCollection = new FunctionalityItemCollection();

            // Any exception is logged instead of thrown, so a malformed uiValue yields an empty
            // collection, as does a null uiValue.
            try
            {
                if (uiValue != null)
                    JsonConvert.DeserializeObject<List<HomeMenuMainFunctionalityAreaItem>>(uiValue.ToString()).ForEach(x => {
                        // An empty Id becomes null; other Ids pass through unchanged.
                        x.Id = x.Id == "" ? null : x.Id;
                        functionalityItemCollection.Add(x);
                    });                
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"HomeMenuConverter.UiToMste(). Error on deserialization attempt of uiValue:{uiValue}");
            }

            return functionalityItemCollection;
        }

        public override object MsteToUi(object msteValue, byte spType)
        {
            var list = new List<HomeMenuMainFunctionalityAreaItem>();
            // With propertyId 0, or with input that is not a FunctionalityItemCollection, the
            // result is the JSON for an empty list, "[]". Null items in the collection are
            // skipped.
            if (propertyId != 0)
            {
                var mste = msteValue as FunctionalityItemCollection;
                if (mste is not null)
                {
                    foreach(var i in (List<HomeMenuMainFunctionalityAreaItem>)mste)
                    {
                        if (i is not null)
                        {
                            var x = i;
                            list.Add(x);
                        }
                    }                  
                }
            }

            return JsonConvert.SerializeObject(list);
        }

        public static string DesirializeMste(XElement element, int propertyId)
        {
            List<HomeMenuMainFunctionalityAreaItem> list = new List<HomeMenuMainFunctionalityAreaItem>();
            // Each Item element is loaded into its own XmlDocument so the item can parse itself
            // from the document element, and every parsed item is marked Available.
            foreach (var i in element.Descendants("Item"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(i.CreateReader());
                var richItem = ParceXmlForRichText(doc);
                richItem.Available = true;
                list.Add(richItem);
            }

            return JsonConvert.SerializeObject(list);
        }

        /// <summary>
        /// Fills a new item from the document's root element, then replaces one fixed item name
        /// with a generic one.
        /// </summary>
        private static HomeMenuMainFunctionalityAreaItem ParceXmlForRichText(XmlDocument doc)
        {
            var richItem = new HomeMenuMainFunctionalityAreaItem();
            richItem.ParceXmlElement(doc.DocumentElement);

            // Workaround: the localized text for this item cannot be obtained via the API.
            if (richItem.Name == "Jalrovik cloud access")
                richItem.Name = "Cloud access";

            return richItem;
        }

        /// <summary>
        /// Returns the JSON array of item names from a JSON string. A null or non-string value
        /// gives an empty string, and JSON null gives "null".
        /// </summary>
        public static string SimplifySetValue(object value)
        {
            string stringValue = string.Empty;
            if (value != null)
            {
                string jsonValues = value as string;
                if (jsonValues != null)
                {
                    var keys = JsonConvert.DeserializeObject<FunctionalityItemCollection>(jsonValues);
                    var names = keys?.Select(x => x.Name).ToArray();
                    stringValue = JsonConvert.SerializeObject(names);
                }                                    
            }

            return stringValue;
        }

        /// <summary>
        /// With isFunctionsOnly true, only items whose type is none of IconItem, Function and
        /// SystemFunctionOrFeature keep their names.
        /// </summary>
        public static string SimplifySetValue(object value, bool isFunctionsOnly = false)
        {
            if (isFunctionsOnly)
            {
                string stringValue = string.Empty;
                if (value != null)
                {
                    string jsonValues = value as string;
                    if (jsonValues != null)
                    {
                        var keys = JsonConvert.DeserializeObject<FunctionalityItemCollection>(jsonValues);
                        var funcValues = keys?.Where(x => x.Type != HomeMenuMainFunctionalityAreaItemType.IconItem && x.Type != HomeMenuMainFunctionalityAreaItemType.Function && x.Type != HomeMenuMainFunctionalityAreaItemType.SystemFunctionOrFeature);
                        var names = funcValues?.Select(x => x.Name).ToArray();
                        stringValue = JsonConvert.SerializeObject(names);
                    }
                }

                return stringValue;
            }
            else
            {
                // A one-argument call binds to the overload without the optional flag, so this
                // delegates rather than recursing.
                return SimplifySetValue(value);
            }
        }
    }
}
