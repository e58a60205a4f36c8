/*
 * Converts device property values between device-side forms and UI or JSON strings.
 * PropertyValueMapper finds a property's map entry and hands the value to that entry's converter.
 * For some converters it first asks a lazily created controller adapter for a supported-parameter
 * type. Grid ids pick a freshly built grid converter, and its result is wrapped in a
 * GridSettingValueInfo. PropertiesConverterService routes get, set and XML-load requests through a
 * table of readers keyed by property id; set and load first pass its IsPropertyKWMSDLSupported
 * flag to the reader. The ArrayConvertors classes turn JSON strings into lists for setting,
 * RequestResult lists into JSON, and XML Item elements into JSON arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArrayConvertors;
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Worker.DeviceSettings.Services.Converters;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;
using Microsoft.Extensions.Logging;

namespace DeviceAdapters
{
    /// <summary>
    /// Static id-to-reader table, empty after the static constructor; ConvertById yields null for
    /// any id that has no entry.
    /// </summary>
    internal static class ConverterRegistry
    {
        private static Dictionary<int, SettingsReaderBase> converters;
        static ConverterRegistry()
        {
            converters = new Dictionary<int, SettingsReaderBase>();
        }
        internal static Dictionary<int, object> ConvertById(KeyValuePair<int, object> setProperty)
        {
            if (converters.ContainsKey(setProperty.Key))
            {
                // The reader's result is cast straight to Dictionary<int, object>, so a reader
                // that returns any other non-null type makes this throw InvalidCastException.
                return (Dictionary<int, object>)converters[setProperty.Key].ReadValue(setProperty.Value, setProperty.Key);
            }
            return null;
        }
    }

    /// <summary>
    /// Stateless apart from the id list and the lazy adapter, so one instance can serve many
    /// conversions for the same controller.
    /// </summary>
    internal class PropertyValueMapper
    {
        /// <summary>
        /// Built only by the controllerId constructor, and the adapter is not created until first
        /// .Value access. On an instance made with the parameterless constructor this field is
        /// null, so paths that need a supported-parameter type or option list must not be reached.
        /// </summary>
        private Lazy<IDeviceControllerAdapter> deviceControllerAdapter;
        /// <summary>
        /// Property ids whose int values skip the plain ToString shortcut in ConvertValueToUi and
        /// go to their converter instead.
        /// </summary>
        private List<int> rawIntPropertyIds = new List<int> { 10352, 10353 };

        internal PropertyValueMapper()
        {
        }

        internal PropertyValueMapper(string controllerId)
        {
            rawIntPropertyIds = new List<int>() { 10352, 10353 };
            // The closure captures controllerId, so the adapter is created for that controller on
            // first use.
            this.deviceControllerAdapter = new Lazy<IDeviceControllerAdapter>(() => new DeviceControllerAdapter(controllerId));
        }

        internal object ConvertValueToUi(int propertyId, Dictionary<int, PropertyMapEntry> propertyMap, object value)
        {
            // Any other int is returned as its decimal string without consulting the map; for
            // example, value 7 for an id not in rawIntPropertyIds gives "7". Ints for listed ids
            // fall through to the converter.
            if (value is int && rawIntPropertyIds.IndexOf(propertyId) == -1)
            {
                return value.ToString();
            }
            // Unknown ids give null rather than an exception.
            if (!propertyMap.TryGetValue(propertyId, out PropertyMapEntry entry))
            {
                return null;
            }
            // Only PropertyInfo entries carry a converter; any other PropertyMapEntry kind yields
            // null.
            if (entry is PropertyInfo propertyInfo)
            {
                CommonPropertyInfo commonInfo = propertyInfo as CommonPropertyInfo;
                // The device is asked for the supported-parameter type only when the entry is a
                // CommonPropertyInfo and its converter reports DependsOnSpType; in every other
                // case 0 is passed. This call creates the adapter on first use.
                byte spType = commonInfo != null && propertyInfo.Converter.DependsOnSpType ? this.deviceControllerAdapter.Value.GetSupportedParameterType(commonInfo.SupportedParametersId) : (byte)0;
                return propertyInfo.Converter.MsteToUi(value, spType);
            }
            return null;
        }

        /// <summary>
        /// Same lookup as ConvertValueToUi but without the int shortcut, and it needs the entry's
        /// converter to be a FaxPaperOutputSettingsConverter, otherwise the cast below throws
        /// InvalidCastException.
        /// </summary>
        internal object ConvertValueWithFaxStatus(int propertyId, Dictionary<int, PropertyMapEntry> propertyMap, object value, bool firstFaxPortStatus, bool secondFaxPortStatus)
        {
            if (!propertyMap.TryGetValue(propertyId, out PropertyMapEntry entry))
            {
                return null;
            }
            if (entry is PropertyInfo propertyInfo)
            {
                CommonPropertyInfo commonInfo = propertyInfo as CommonPropertyInfo;
                // spType is chosen by the same rule as in ConvertValueToUi.
                byte spType = commonInfo != null && propertyInfo.Converter.DependsOnSpType ? this.deviceControllerAdapter.Value.GetSupportedParameterType(commonInfo.SupportedParametersId) : (byte)0;
                ((FaxPaperOutputSettingsConverter)propertyInfo.Converter).SetFaxPortStatus(firstFaxPortStatus, secondFaxPortStatus);
                // The port statuses were stored on the converter object held by the map entry, so
                // they stay on it for later calls that go through the same entry.
                return propertyInfo.Converter.MsteToUi(value, spType);
            }
            return null;
        }

        /// <summary>
        /// Builds a new grid converter on every call, gives it the grid's property list, and wraps
        /// the converted value with the grid id as an int. Grid ids that no case handles give
        /// GridSettingValueInfo(0, null).
        /// </summary>
        internal object BuildGridValue(Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> gridInfos, object value, DeviceSettingsGridId gridId)
        {
            object gridValue = null;
            int enumId = 0;
            // The TryGetValue result is ignored: when gridInfos has no entry for gridId, gridInfo
            // is null and each converter receives null Properties.
            gridInfos.TryGetValue(gridId, out DeviceModelGridInfo gridInfo);
            switch (gridId)
            {
                case DeviceSettingsGridId.WeeklyTimer:
                    WeeklyTimerGridConvertor weeklyTimerConvertor = new WeeklyTimerGridConvertor();
                    weeklyTimerConvertor.Properties = gridInfo?.Properties;
                    enumId = (int)gridId;
                    gridValue = weeklyTimerConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.ExternalAddressBook:
                    ExternalAddressBookGridConvertor addressBookConvertor = new ExternalAddressBookGridConvertor();
                    addressBookConvertor.Properties = gridInfo?.Properties;
                    enumId = (int)gridId;
                    gridValue = addressBookConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.ExternalAddressBookFax:
                    ExternalAddressBookFaxGridConvertor addressBookFaxConvertor = new ExternalAddressBookFaxGridConvertor();
                    addressBookFaxConvertor.Properties = gridInfo?.Properties;
                    enumId = (int)gridId;
                    gridValue = addressBookFaxConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.ExternalSearchSettings:
                    SearchSettingsGridConvertor searchSettingsConvertor = new SearchSettingsGridConvertor();
                    searchSettingsConvertor.Properties = gridInfo?.Properties;
                    enumId = (int)gridId;
                    gridValue = searchSettingsConvertor.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.MediaType:
                    MediaTypeGridConverter mediaTypeConverter = new MediaTypeGridConverter();
                    mediaTypeConverter.Properties = gridInfo?.Properties;
                    enumId = (int)gridId;
                    gridValue = mediaTypeConverter.GetGridValues(value);
                    break;
                case DeviceSettingsGridId.MediaInput:
                    MediaInputGridConverter mediaInputConverter = new MediaInputGridConverter();
                    mediaInputConverter.Properties = gridInfo?.Properties;
                    enumId = (int)gridId;
                    gridValue = mediaInputConverter.GetGridValues(value);
                    break;
            }
            // enumId is still 0 and gridValue still null when gridId matched no case.
            return new VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values.GridSettingValueInfo(enumId, gridValue);
        }

        /// <summary>
        /// Merges newValue into currentValue for one property of a grid through
        /// GetUpdatedGridValues. It handles a different set of grid ids than BuildGridValue.
        /// Unhandled ids again give GridSettingValueInfo(0, null).
        /// </summary>
        internal object BuildUpdatedGridValue(object currentValue, object newValue, int propertyId, Dictionary<DeviceSettingsGridId, DeviceModelGridInfo> gridInfos, DeviceSettingsGridId gridId)
        {
            object gridValue = null;
            int enumId = 0;
            gridInfos.TryGetValue(gridId, out DeviceModelGridInfo gridInfo);
            switch (gridId)
            {
                case DeviceSettingsGridId.MediaType:
                    MediaTypeGridConverter mediaTypeConverter = new MediaTypeGridConverter();
                    mediaTypeConverter.Properties = gridInfo?.Properties;
                    // Only for property 5501 is GetLogicType called on the converter before the
                    // update; its return value is not kept.
                    if (propertyId == 5501)
                    {
                        mediaTypeConverter.GetLogicType();
                    }
                    enumId = (int)gridId;
                    gridValue = mediaTypeConverter.GetUpdatedGridValues(currentValue, newValue, propertyId);
                    break;
                case DeviceSettingsGridId.MediaInput:
                    MediaInputGridConverter mediaInputConverter = new MediaInputGridConverter();
                    mediaInputConverter.Properties = gridInfo?.Properties;
                    enumId = (int)gridId;
                    gridValue = mediaInputConverter.GetUpdatedGridValues(currentValue, newValue, propertyId);
                    break;
                case DeviceSettingsGridId.CustomPaperSize:
                    CustomPaperSizeGridConverter customPaperSizeConverter = new CustomPaperSizeGridConverter();
                    // The custom size converters get no Properties, so their update depends only
                    // on the values and propertyId.
                    enumId = (int)gridId;
                    gridValue = customPaperSizeConverter.GetUpdatedGridValues(currentValue, newValue, propertyId);
                    break;
                case DeviceSettingsGridId.CustomOriginalSize:
                    CustomOriginalSizeGridConverter customOriginalSizeConverter = new CustomOriginalSizeGridConverter();
                    enumId = (int)gridId;
                    gridValue = customOriginalSizeConverter.GetUpdatedGridValues(currentValue, newValue, propertyId);
                    break;
                case DeviceSettingsGridId.InputPaperSizeWithCassettes:
                    InputPaperSizeWithCassettesGridConverter inputPaperSizeConverter = new InputPaperSizeWithCassettesGridConverter();
                    inputPaperSizeConverter.Properties = gridInfo?.Properties;
                    // Fills OptionTypes from the device's supported parameters for id 60584. This
                    // forces creation of the lazy adapter, so it needs an instance built with a
                    // controllerId.
                    inputPaperSizeConverter.OptionTypes = this.deviceControllerAdapter.Value.GetSupportedParameters(60584);
                    enumId = (int)gridId;
                    gridValue = inputPaperSizeConverter.GetUpdatedGridValues(currentValue, newValue, propertyId);
                    break;
            }
            return new VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values.GridSettingValueInfo(enumId, gridValue);
        }

        /// <summary>
        /// Takes the PropertyInfo directly instead of a map. Unlike ConvertValueToUi, every int
        /// becomes a string with no raw-id exception, and the converter always gets spType 0.
        /// </summary>
        internal object ConvertPropertyValueToUi(int propertyId, PropertyInfo propertyInfo, object value)
        {
            if (value is int)
            {
                return value.ToString();
            }
            return propertyInfo.Converter.MsteToUi(value, (byte)0);
        }

        /// <summary>
        /// Looks up the entry like the other methods, but requires its converter to be an
        /// ExternalAddressBookConverter (else InvalidCastException) and forwards addressBookType to
        /// it.
        /// </summary>
        internal object ConvertExternalAddressBookValue(int propertyId, Dictionary<int, PropertyMapEntry> propertyMap, object value, string addressBookType)
        {
            if (!propertyMap.TryGetValue(propertyId, out PropertyMapEntry entry))
            {
                return null;
            }
            if (entry is PropertyInfo propertyInfo)
            {
                return ((ExternalAddressBookConverter)propertyInfo.Converter).ConvertExternalAddressBookToStandard(addressBookType, value);
            }
            return null;
        }
    }
}

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters
{
    public class PropertiesConverterService
    {
        /// <summary>
        /// Never set inside this class. It is forwarded to the reader before each CreateSetValue
        /// and DesirializeMste call, but not before GetValue.
        /// </summary>
        private bool? isPropertyKwmsdlSupported;
        private Dictionary<int, SettingsReaderBase> converters = new Dictionary<int, SettingsReaderBase>();

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each id is registered once. Ids 10382 and
        /// 10383 share a single AvailableNetworkTypeConverter, so any state one id leaves on it is
        /// seen by the other.
        /// </summary>
        public PropertiesConverterService()
        {
            AvailableNetworkTypeConverter networkTypeConverter = new AvailableNetworkTypeConverter();
            this.converters.Add(10382, networkTypeConverter);
            this.converters.Add(10383, networkTypeConverter);
            ArrayConverter arrayConverter = new ArrayConverter();
            this.converters.Add(60126, arrayConverter);
            ArrayListConverter arrayListConverter = new ArrayListConverter();
            this.converters.Add(30301, arrayListConverter);
            this.converters.Add(30000, new EnergySavingTimerConverter());
            this.converters.Add(10373, new ProxyAccountConverter());
        }

        public bool? IsPropertyKWMSDLSupported
        {
            get { return this.isPropertyKwmsdlSupported; }
            set { this.isPropertyKwmsdlSupported = value; }
        }

        public bool ContainsConverter(int id)
        {
            return this.converters.ContainsKey(id);
        }

        /// <summary>
        /// Returns null for ids without a reader. It calls ReadValue without passing the access
        /// flag first, unlike the set and load paths.
        /// </summary>
        public object GetValue(int id, RequestResult result)
        {
            if (this.converters.ContainsKey(id))
            {
                return this.converters[id].ReadValue(result, id);
            }
            return null;
        }

        /// <summary>
        /// The flag is pushed to the reader before ReadValue so the reader sees the current value
        /// on this call; unknown ids give null.
        /// </summary>
        public object CreateSetValue(KeyValuePair<int, object> setProperty)
        {
            if (this.converters.ContainsKey(setProperty.Key))
            {
                this.converters[setProperty.Key].SetAccessOverride(this.IsPropertyKWMSDLSupported);
                return this.converters[setProperty.Key].ReadValue(setProperty.Value, setProperty.Key);
            }
            return null;
        }

        /// <summary>
        /// Does nothing for unknown ids; otherwise the reader writes what it loads from element
        /// into outValues.
        /// </summary>
        public void DesirializeMste(System.Xml.Linq.XElement element, VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values.DeviceSettingsValues outValues, int propertyId)
        {
            if (this.converters.ContainsKey(propertyId))
            {
                this.converters[propertyId].SetAccessOverride(this.IsPropertyKWMSDLSupported);
                this.converters[propertyId].LoadSetting(element, outValues, propertyId);
            }
        }
    }
}

namespace ArrayConvertors
{
    /// <summary>
    /// Handles flat string lists: JSON text to a list for setting, device lists to JSON, and XML
    /// Item values to a JSON string array.
    /// </summary>
    internal class ArrayConverter : ValueReaderBase
    {
        /// <summary>
        /// Parses value.ToString() as a JSON string array, so the text ["a","b"] gives the items a
        /// and b. A null value, or a null result from the helper, is logged and returns null.
        /// </summary>
        internal override object SetAccessOverride(object value)
        {
            if (value == null)
            {
                this.GetLogger().LogError("ArrayConvertor.CreateSetValue value is null");
                return null;
            }
            IEnumerable<string> items = OBROVIK.Utility.Communication.Helpers.JsonHelpers.CreateFromJsonString<IEnumerable<string>>(value.ToString());
            if (items != null)
            {
                return items;
            }
            this.GetLogger().LogError("ArrayConvertor.CreateSetValue res is null");
            return null;
        }
        /// <summary>
        /// The device value must be an IList; it is serialized as a whole by Newtonsoft, so a list
        /// holding 1 and 2 becomes [1,2]. Null or non-list values are logged and give null.
        /// </summary>
        internal override string SetAccessOverride(RequestResult result)
        {
            object objectValue = result.getValue();
            if (objectValue != null)
            {
                System.Collections.IList list = objectValue as System.Collections.IList;
                if (list != null)
                {
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(list);
                    return json;
                }
            }
            this.GetLogger().LogError("ArrayConvertor.GetProperty objectValue is null or in is not a list");
            return null;
        }
        /// <summary>
        /// Walks every Item descendant at any depth in document order, so nested Items are
        /// flattened into one array. Items without a value attribute are logged and skipped, so the
        /// array can be shorter than the Item count.
        /// </summary>
        internal override string ReadValue(System.Xml.Linq.XElement element, int propertyId)
        {
            List<string> values = new List<string>();
            foreach (System.Xml.Linq.XElement item in element.Descendants("Item"))
            {
                System.Xml.Linq.XAttribute valueAttribute = item.Attribute("value");
                if (valueAttribute == null)
                {
                    this.GetLogger().LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                }
                else
                {
                    values.Add(valueAttribute.Value);
                }
            }
            return OBROVIK.Utility.Communication.Helpers.JsonHelpers.Serialize<string[]>(values.ToArray());
        }
    }

    /// <summary>
    /// Same read path as ArrayConverter, but the list is emitted as ints. Cast&lt;int&gt; is lazy,
    /// so an element that is not a boxed int throws InvalidCastException while Serialize enumerates
    /// it.
    /// </summary>
    internal class IntArrayConverter : ArrayConverter
    {
        internal override string SetAccessOverride(RequestResult result)
        {
            object objectValue = result.getValue();
            if (objectValue != null)
            {
                var list = objectValue as System.Collections.IList;
                if (list != null)
                {
                    return OBROVIK.Utility.Communication.Helpers.JsonHelpers.Serialize<IEnumerable<int>>(list.Cast<int>());
                }
            }
            this.GetLogger().LogError("ArrayIntConvertor.GetProperty objectValue is null or in is not a list");
            return null;
        }
    }

    /// <summary>
    /// Set path that returns an ArrayList instead of a string sequence.
    /// </summary>
    internal class ArrayListConverter : ArrayConverter
    {
        internal override object SetAccessOverride(object value)
        {
            if (value == null)
            {
                this.GetLogger().LogError("ArrayListConvertor.CreateSetValue value is null");
                return null;
            }
            // When the helper returns null, the raw value is wrapped as the single element of a
            // new list instead of failing; a null value itself is logged and returns null.
            System.Collections.ArrayList res = OBROVIK.Utility.Communication.Helpers.JsonHelpers.CreateFromJsonString<System.Collections.ArrayList>(value.ToString());
            if (res == null)
            {
                res = new System.Collections.ArrayList { value };
            }
            return res;
        }
    }

    /// <summary>
    /// For lists of lists: the set path copies each inner IList into its own ArrayList, and the XML
    /// path yields a JSON list of rows.
    /// </summary>
    internal class NestedArrayListConverter : ArrayConverter
    {
        internal override object SetAccessOverride(object value)
        {
            if (value == null)
            {
                this.GetLogger().LogError("ArrayListConvertor.CreateSetValue value is null");
                return null;
            }
            // Falls back to a one-element list of the raw value when the helper returns null, as
            // ArrayListConverter does.
            System.Collections.ArrayList parsed = OBROVIK.Utility.Communication.Helpers.JsonHelpers.CreateFromJsonString<System.Collections.ArrayList>(value.ToString());
            if (parsed == null)
            {
                parsed = new System.Collections.ArrayList { value };
            }
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            // Entries that are IList are copied element by element into a new ArrayList, and other
            // entries are kept as they are. For example, parsed entries [1,2] and 3 give an
            // ArrayList holding ArrayList{1,2} and 3.
            foreach (object entry in parsed)
            {
                System.Collections.IList innerList = entry as System.Collections.IList;
                if (innerList != null)
                {
                    System.Collections.ArrayList innerCopy = new System.Collections.ArrayList();
                    foreach (object innerItem in innerList)
                    {
                        innerCopy.Add(innerItem);
                    }
                    result.Add(innerCopy);
                }
                else
                {
                    result.Add(entry);
                }
            }
            return result;
        }
        /// <summary>
        /// Unlike the flat reader, this reads only direct child Items and their direct child Items,
        /// one row per outer Item. An outer Item with no valid inner values still adds an empty
        /// row, so the row count equals the outer Item count.
        /// </summary>
        internal override string ReadValue(System.Xml.Linq.XElement element, int propertyId)
        {
            List<List<string>> rows = new List<List<string>>();
            foreach (System.Xml.Linq.XElement item in element.Elements("Item"))
            {
                List<string> row = new List<string>();
                foreach (System.Xml.Linq.XElement innerItem in item.Elements("Item"))
                {
                    System.Xml.Linq.XAttribute valueAttribute = innerItem.Attribute("value");
                    if (valueAttribute == null)
                    {
                        // The log passes the outer item, not the inner element that lacks the
                        // attribute.
                        this.GetLogger().LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                    }
                    else
                    {
                        row.Add(valueAttribute.Value);
                    }
                }
                rows.Add(row);
            }
            return OBROVIK.Utility.Communication.Helpers.JsonHelpers.Serialize<List<List<string>>>(rows);
        }
    }

    /// <summary>
    /// Uses the int-list read path of IntArrayConverter while inheriting the XML reader of
    /// TlsStringArrayConverter.
    /// </summary>
    internal class IntArrayTlsConverter : TlsStringArrayConverter
    {
        internal override string SetAccessOverride(RequestResult result)
        {
            object objectValue = result.getValue();
            if (objectValue != null)
            {
                var list = objectValue as System.Collections.IList;
                if (list != null)
                {
                    return OBROVIK.Utility.Communication.Helpers.JsonHelpers.Serialize<IEnumerable<int>>(list.Cast<int>());
                }
            }
            this.GetLogger().LogError("ArrayIntConvertor.GetProperty objectValue is null or in is not a list");
            return null;
        }
    }

    /// <summary>
    /// String lists that pass through EncryptionDesHelper. Set values go through Unprotect after
    /// JSON parsing, and read values go through Protect before JSON serialization. The helper is
    /// built with false on the set path and with true on the read path.
    /// </summary>
    internal class EncryptedStringArrayConverter : TlsStringArrayConverter
    {
        internal override object SetAccessOverride(object value)
        {
            if (value == null)
            {
                this.GetLogger().LogError("ArrayConvertor.CreateSetValue value is null");
                return null;
            }
            IEnumerable<string> items = OBROVIK.Utility.Communication.Helpers.JsonHelpers.CreateFromJsonString<IEnumerable<string>>(value.ToString());
            if (items != null)
            {
                OBROVIK.Utility.Common.Security.EncryptionDesHelper encryptionHelper = new OBROVIK.Utility.Common.Security.EncryptionDesHelper(false);
                List<string> decrypted = new List<string>();
                foreach (var item in items)
                {
                    // Each parsed item is unprotected in order, so the output list has the same
                    // length and order as the input.
                    decrypted.Add(encryptionHelper.Unprotect(item));
                }
                return decrypted;
            }
            this.GetLogger().LogError("ArrayConvertor.CreateSetValue res is null");
            return null;
        }
        internal override string SetAccessOverride(RequestResult result)
        {
            object objectValue = result.getValue();
            if (objectValue != null)
            {
                System.Collections.IList list = objectValue as System.Collections.IList;
                if (list != null)
                {
                    OBROVIK.Utility.Common.Security.EncryptionDesHelper encryptionHelper = new OBROVIK.Utility.Common.Security.EncryptionDesHelper(true);
                    List<string> encrypted = new List<string>();
                    // The foreach casts each element to string, so a list holding a non-string
                    // element throws InvalidCastException here.
                    foreach (string item in list)
                    {
                        encrypted.Add(encryptionHelper.Protect(item, true));
                    }
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(encrypted);
                    return json;
                }
            }
            this.GetLogger().LogError("ArrayConvertor.GetProperty objectValue is null or in is not a list");
            return null;
        }
    }

    /// <summary>
    /// Flat XML reader that keeps positions: an Item without a value attribute adds an empty string
    /// instead of being skipped.
    /// </summary>
    internal class TlsStringArrayConverter : ArrayConverter
    {
        internal override string ReadValue(System.Xml.Linq.XElement element, int propertyId)
        {
            List<string> values = new List<string>();
            foreach (System.Xml.Linq.XElement item in element.Descendants("Item"))
            {
                System.Xml.Linq.XAttribute valueAttribute = item.Attribute("value");
                if (valueAttribute == null)
                {
                    this.GetLogger().LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                    values.Add(string.Empty);
                }
                else
                {
                    string itemValue = valueAttribute.Value;
                    // The SSL rewrite applies only to properties 10332 and 10441; for every other
                    // id the values are copied unchanged.
                    if (propertyId == 10332 || propertyId == 10441)
                    {
                        // "SSL/TLS" is checked first; otherwise the general SSL replace would turn
                        // it into "TLS/TLS". So "SSL/TLS" becomes "TLS" and "SSLv3" becomes
                        // "TLSv3", and Replace changes every occurrence in the string.
                        if (itemValue.Contains("SSL/TLS"))
                        {
                            itemValue = itemValue.Replace("SSL/TLS", "TLS");
                        }
                        else if (itemValue.Contains("SSL"))
                        {
                            itemValue = itemValue.Replace("SSL", "TLS");
                        }
                    }
                    values.Add(itemValue);
                }
            }
            return OBROVIK.Utility.Communication.Helpers.JsonHelpers.Serialize<string[]>(values.ToArray());
        }
    }

    /// <summary>
    /// Base for readers of a single typed object. Subclasses supply only the XML-to-T0 mapping, and
    /// this class does the JSON conversion both ways.
    /// </summary>
    internal abstract class SimpleObjectConverter<T0> : ValueReaderBase
    {
        protected abstract T0 ConvertFromXmlDocument(System.Xml.XmlDocument xmlObj);
        internal override object SetAccessOverride(object value)
        {
            if (value == null)
            {
                this.GetLogger().LogError("SimpleObjectConvertor.CreateSetValue item is null");
                return null;
            }
            // No check is made on the result: whatever CreateFromJsonString returns for T0, null
            // included, is passed back.
            return OBROVIK.Utility.Communication.Helpers.JsonHelpers.CreateFromJsonString<T0>(value.ToString());
        }
        /// <summary>
        /// Copies the element into an XmlDocument through its reader so that ConvertFromXmlDocument
        /// works on the System.Xml DOM, then serializes the object it returns with Newtonsoft.
        /// </summary>
        internal override string ReadValue(System.Xml.Linq.XElement element, int propertyId)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(element.CreateReader());
            return Newtonsoft.Json.JsonConvert.SerializeObject(ConvertFromXmlDocument(document));
        }
        internal override string SetAccessOverride(RequestResult result)
        {
            object objectValue = result.getValue();
            // The device value must already be a T0 instance; a null value or any other type is
            // logged and gives null.
            if (objectValue != null && objectValue is T0)
            {
                return OBROVIK.Utility.Communication.Helpers.JsonHelpers.Serialize((T0)objectValue);
            }
            this.GetLogger().LogError("SimpleObjectConvertor.GetProperty objectValue is null or type is incorrect");
            return null;
        }
    }
}
