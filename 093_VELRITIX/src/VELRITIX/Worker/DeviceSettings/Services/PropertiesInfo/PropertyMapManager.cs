/*
 * Turns a property-map XML document into lazily built lookup tables of property entries, and
 * converts UI setting values into device (MSTE) values through each entry's converter. Entries
 * come from two sections of the document: "properties", where each entry carries its own API and
 * UI categories, and "advanced", where every entry gets fixed advanced categories. Each entry's
 * converter is chosen from the type attribute of its converter element. Both sections are parsed
 * only on first access, and the combined tables are built from them on demand. State for
 * conversion (the parameter list and the fax port flags) must be set through AddParamList and
 * SetFaxPortStatus before ConvertUiSettingValueToMsteValue is called.
 */
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.Exceptions;
using VELRITIX.Worker.DeviceSettings.Services.Converters;
using VELRITIX.Worker.DeviceSettings.Services.COPSettings;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ProxyAccountConverter = VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting.ProxyAccountConverter;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo
{
    /// <summary>
    ///     Provides access to property maps (collections of property info) for further management.
    /// </summary>
    public class PropertyMapManager : IPropertyMapManager
    {
        /// <summary>
        /// Element names looked up in the property-map XML; they are compared without a namespace,
        /// so elements in an XML namespace would not match.
        /// </summary>
        private const string _propertiesElementName = "properties";
        private const string _advancedElementName = "advanced";
        private const string _apiElementName = "api";
        private const string _uiElementName = "ui";
        private const string _converterElementName = "converter";

        /// <summary>
        /// Attribute names; "group" supplies the API category, while "category" and "section" on
        /// the ui element supply the UI category and section.
        /// </summary>
        private const string _apiCategoryAttName = "group";
        private const string _uiCategoryAttName = "category";
        private const string _uiSectionAttName = "section";
        private const string _uiUnitAttName = "unit";
        private const string _converterTypeAttName = "type";
        /// <summary>
        /// The sp attribute becomes the parent property id, and max-multiple-values becomes the
        /// value limit; both default to 0 when absent or not an integer.
        /// </summary>
        private const string _spAttName = "sp";
        private const string _idAttName = "id";
        private const string _maxMultipleValuesAttName = "max-multiple-values";
        private const string valueElName = "value";
        private const string apiAttName = "api";
        private const string uiAttName = "ui";
        /// <summary>
        /// Optional third value of a map entry, read from each value element next to the required
        /// api and ui attributes.
        /// </summary>
        private const string mstAttName = "mste";
        private const string customUiAttribute = "custom-ui";
        private const string whenElementName = "when";
        /// <summary>
        /// Each when element's spType is parsed with byte.Parse, so a non-numeric value or one
        /// above 255 throws while the map is built.
        /// </summary>
        private const string spTypeAttName = "spType";

        private const string propertyElName = "property";
        private const string complexPropertyElName = "complex-property";
        private const string propertiesGridElemName = "properties-grid";

        /// <summary>
        /// Optional integer support id; it stays null when the attribute is missing or not numeric.
        /// </summary>
        private const string support_Id = "support-id";

        private const string requiredProp = "required";

        /// <summary>
        /// Boolean flags for password properties; each reads as false unless the attribute parses
        /// as a boolean.
        /// </summary>
        private const string encryptAttribute = "encryptPassword";
        private const string encryptFilePasswordAttribute = "encryptFilePassword";
        /// <summary>
        /// Converters registered in this service take precedence over converters from the property
        /// map during UI-to-MSTE conversion.
        /// </summary>
        private PropertiesConverterService _propertiesConvertersService;

        /// <summary>
        /// Shared instance returned for every property whose converter type is "OnOff" without the
        /// OnOffMstKws msteValue, so all such properties use one converter object.
        /// </summary>
        private static readonly MapConverter OnOffMapConverter = new MapConverter(
            new[] { new MapValue("ON", "On"), new MapValue("OFF", "Off") });

        /// <summary>
        /// Shared "OnOff" converter used when the converter element's msteValue parses to
        /// OnOffMstKws.
        /// </summary>
        private static readonly MapConverter OnOffMstConverter =
            new MapConverter(new[] { new MapValue("ON", "On"), new MapValue("OFF", "Off") },
                MsteValueType.OnOffMstKws);

        /// <summary>
        /// Shared converter for type "OnOffMsteTrueFalse"; each MapValue adds "True"/"False" as a
        /// third value, in the position where ParseMapValues passes the optional mste attribute.
        /// </summary>
        private static readonly MapConverter OnOffMsteTrueFalseMapConverter = new MapConverter(
            new[] { new MapValue("ON", "On", "True"), new MapValue("OFF", "Off", "False") },
            MsteValueType.OnOffMsteTrueFalse);

        /// <summary>
        /// Resolved from the IoC container on first log call, not at construction.
        /// </summary>
        private readonly Lazy<ILogger<PropertyMapManager>> _logger = IoC.Instance().GetLazy<ILogger<PropertyMapManager>>();
        /// <summary>
        /// Parsed "properties" section: the entry list, the id map with grid children flattened,
        /// the PropertyInfo subset and the localizable ids.
        /// </summary>
        private readonly Lazy<PropertyMapCache> _allPropertyStorage;
        /// <summary>
        /// Parsed "advanced" section, keyed by property id.
        /// </summary>
        private readonly Lazy<Dictionary<int, PropertyMapEntry>> _advancedPropertyInfos;
        /// <summary>
        /// PropertyInfo entries drawn from the combined map of basic and advanced entries.
        /// </summary>
        private readonly Lazy<Dictionary<int, PropertyInfo>> allPropertyInfos;
        /// <summary>
        /// Union of the basic id map and the advanced map.
        /// </summary>
        private readonly Lazy<Dictionary<int, PropertyMapEntry>> propertyMapEntries;
        /// <summary>
        /// Filled by AddParamList and handed by reference to the converters of the date-time
        /// properties; nothing here clears it, so entries build up for the life of the instance.
        /// </summary>
        private List<KeyValuePair<int, object>> _paramList;

        /// <summary>
        /// Property ids whose converters get the shared parameter list during conversion.
        /// </summary>
        private static readonly List<int> dateTimeSanitizationList = new List<int>
        {
            60046,
            60047,
            60048,
            60049
        };
        /// <summary>
        /// Both flags stay false until SetFaxPortStatus is called; they are passed on to the fax
        /// paper output converter.
        /// </summary>
        private bool isFaxPort1Enabled;
        private bool isFaxPort2Enabled;

        /// <summary>
        /// Parses nothing: each table is a Lazy built on first access, and propertyMapEntries and
        /// allPropertyInfos pull in the two parsed sections when they build. With the default Lazy
        /// mode, a FormatException from malformed XML is cached and thrown again on every later
        /// access.
        /// </summary>
        public PropertyMapManager()
        {
            // Fetched once; both parsing lazies read the same document through its Value.
            var propertyMapXml = Services.ResourceManager.GetPropertyMapXml();
            _allPropertyStorage = new Lazy<PropertyMapCache>(() => ParsePropertyMapXml(propertyMapXml.Value));
            _advancedPropertyInfos = new Lazy<Dictionary<int, PropertyMapEntry>>(() => ParseAdvancedPropertiesXml(propertyMapXml.Value));
            // Building this forces both _allPropertyStorage and _advancedPropertyInfos.
            propertyMapEntries =
                new Lazy<Dictionary<int, PropertyMapEntry>>(LoadAllPropertyInfo);
            // Building this forces propertyMapEntries, and through it both parsed sections.
            allPropertyInfos = new Lazy<Dictionary<int, PropertyInfo>>(LoadPropertyInfos);

            _propertiesConvertersService = new PropertiesConverterService();
            _paramList = new List<KeyValuePair<int, object>>();
        }

        /// <summary>
        /// Covers only the "properties" section; children of grids are included under their own
        /// ids, and advanced entries are not.
        /// </summary>
        public Dictionary<int, PropertyMapEntry> GetAllPropertiesMap()
        {
            return _allPropertyStorage.Value.PropertyMapEntryById;
        }

        /// <summary>
        /// Returns the static list itself, so a caller that changes it changes it for every
        /// instance.
        /// </summary>
        public List<int> GetSanitizationDateTimeProperties()
        {
            return dateTimeSanitizationList;
        }

        /// <summary>
        /// Appends without checking for duplicate keys; the list reaches the date-time converters
        /// on their next conversion.
        /// </summary>
        public void AddParamList(KeyValuePair<int, object> paramValue)
        {
            _paramList.Add(paramValue);
        }

        /// <summary>
        /// Stored for later use; takes effect only on a later conversion of property 6172 that is
        /// given device values.
        /// </summary>
        public void SetFaxPortStatus(bool isFaxPort1Enabled, bool isFaxPort2Enabled)
        {
            this.isFaxPort1Enabled = isFaxPort1Enabled;
            this.isFaxPort2Enabled = isFaxPort2Enabled;
        }

        /// <summary>
        /// Resolves a converter for the setting's id and returns its result. The converter service
        /// is tried first. Otherwise the entry is found in the combined basic and advanced map, and
        /// an unknown id is logged and raised as KeyNotFoundException. PropertyInfo entries convert
        /// through their converter, after extra state is injected for certain ids; other entry
        /// kinds yield null.
        /// </summary>
        public object ConvertUiSettingValueToMsteValue(KeyValuePair<int, object> settingValue, string deviceId = null, object devicePropValues = null, bool? isPropertyBRAVALIA = default)
        {
            if (_propertiesConvertersService.ContainsConverter(settingValue.Key))
            {
                // The flag is set on the shared service just before conversion, so it applies to
                // this call and stays set for later ones.
                _propertiesConvertersService.IsPropertyKWMSDLSupported = isPropertyBRAVALIA;
                return _propertiesConvertersService.CreateSetValue(settingValue);
            }
            if (!GetAllPropertiesWithAdvanced().TryGetValue(settingValue.Key, out var propMapEntry))
            {
                var message = $"Property map xml doesn't contains {settingValue.Key} property";
                _logger.Value.LogError(message);
                throw new KeyNotFoundException(message);
            }

            // Only PropertyInfo entries can convert; any other kind of entry falls through to the
            // null return.
            if (propMapEntry is PropertyInfo propInfo)
            {
                // Tells the converter which entry it is serving; converters shared between
                // properties keep whichever entry was set last.
                propInfo.Converter.PropMapEntry = propMapEntry;
                if (dateTimeSanitizationList.Contains(propMapEntry.Id))
                {
                    // Passes the same list object, not a copy, so later AddParamList calls are
                    // visible to these converters.
                    propInfo.Converter.ParamList = _paramList;
                }
                // For property 6172 with device values, the converter is cast to
                // FaxPaperOutputSettingsConverter and given those values and the fax port flags,
                // then conversion goes on through UiToMste below. Property 30800 with a device id
                // returns early through the external address book conversion. Without a device id
                // it takes the generic path. The casts throw InvalidCastException if the map gives
                // these ids another converter type.
                if (propMapEntry.Id == 6172 &&
                    devicePropValues != null)
                {
                    ((FaxPaperOutputSettingsConverter)propInfo.Converter).DevicePropValues =
                        devicePropValues;
                    ((FaxPaperOutputSettingsConverter)propInfo.Converter).SetFaxPortStatus(isFaxPort1Enabled, isFaxPort2Enabled);
                }
                else if (propMapEntry.Id == 30800 && deviceId != null) return ((ExternalAddressBookConverter)propInfo.Converter).ConvertExternalAddressBookToStandard(deviceId, settingValue.Value);
                // Generic path, also taken by 6172 without device values and by 30800 without a
                // device id.
                return propInfo.Converter.UiToMste(settingValue.Value);
            }

            // Reached for entries that are not PropertyInfo, such as grids unless the entry class
            // says otherwise.
            return null;
        }

        /// <summary>
        ///     Gets a map of all properties, including advanced ones.
        /// </summary>
        public Dictionary<int, PropertyMapEntry> GetAllPropertiesWithAdvanced()
        {
            // Building this on first call can throw ArgumentException if an id appears in both
            // sections; see LoadAllPropertyInfo.
            return propertyMapEntries.Value;
        }

        /// <summary>
        ///     Gets a list of all properties which are in propertyMap.xml (with internal attributes, such as internal categories
        ///     and sections)
        /// </summary>
        public List<PropertyMapEntry> GetAllProperties()
        {
            // Entries in document order, top level only; children of grids and complex properties
            // stay inside their parents.
            return _allPropertyStorage.Value.PropertyMapEntries;
        }

        public int[] GetAllLocalizableProperties()
        {
            // Ids of basic entries that are CommonPropertyInfo with SPContainsValuesList set.
            return _allPropertyStorage.Value.PropertyIds;
        }

        /// <summary>
        ///     Gets list of all advanced properties.
        /// </summary>
        public Dictionary<int, PropertyMapEntry> GetAdvancedPropertyInfos()
        {
            // Only top-level advanced entries are keyed; children of advanced grids are not
            // flattened here.
            return _advancedPropertyInfos.Value;
        }

        ///Gets a map of all properties ("advanced properties" are excluded).
        public Dictionary<int, PropertyInfo> GetGeneralPropertyInfos()
        {
            // Basic entries only, taken from the flattened id map, so grid children appear here
            // too.
            return _allPropertyStorage.Value.BasicPropertyInfos;
        }

        /// <summary>
        ///     Gets a map of property infos, advanced properties included.
        /// </summary>
        public Dictionary<int, PropertyInfo> GetBasicPropertiesInfos()
        {
            // Same filter as GetGeneralPropertyInfos, but applied to the basic and advanced maps
            // together.
            return allPropertyInfos.Value;
        }

        /// <summary>
        /// Builds all four views of the "properties" section in order; each later view is derived
        /// from the one before it.
        /// </summary>
        private PropertyMapCache ParsePropertyMapXml(XDocument propertyMapXml)
        {
            var result = new PropertyMapCache();
            result.PropertyMapEntries = ParseMapPropertyPropertiesXml(propertyMapXml);
            // Flattens grid children into the id map, so the map can hold more keys than the list
            // has entries.
            result.PropertyMapEntryById = LoadPropertyMap(result.PropertyMapEntries);
            // Keeps only PropertyInfo values; the cast inside ToDictionary is safe because of the
            // type filter before it.
            result.BasicPropertyInfos = result.PropertyMapEntryById.Where(p => p.Value is PropertyInfo)
                                         .ToDictionary(p => p.Key, p => (PropertyInfo) p.Value);
            result.PropertyIds = result.BasicPropertyInfos
                                       .Where(p => p.Value is CommonPropertyInfo commonInfo && commonInfo.SPContainsValuesList)
                                       .Select(p => p.Key).ToArray();
            return result;
        }

        /// <summary>
        /// Gives every child of "advanced" the fixed advanced categories, whatever api or ui
        /// elements it has. A missing root or section throws. A repeated id throws
        /// ArgumentException from Dictionary.Add.
        /// </summary>
        private Dictionary<int, PropertyMapEntry> ParseAdvancedPropertiesXml(XDocument propertyMapXml)
        {
            if (propertyMapXml == null || propertyMapXml.Root == null)
                throw new Exception("Cannot load propertyMapXml");

            XElement advancedElements = propertyMapXml.Root.Element(_advancedElementName);
            if (advancedElements == null)
                throw new FormatException("propertyMap doesn't contain element 'advanced'");

            var propMapEntries = new Dictionary<int, PropertyMapEntry>();
            foreach (XElement advancedPropElement in advancedElements.Elements())
            {
                // Validates the id before the tag name is examined, so a bad id is reported even
                // for an unknown tag.
                var propId = GetPropertyId(advancedPropElement);
                var propMapEntry = ParsePropertyMapEntryXml(advancedPropElement, DeviceSettingsCategory.C_ADVANCED,
                    DeviceSettingsUICategory.UI_ADVANCED,
                    DeviceSettingsUISection.ADVANCED_MODES);
                propMapEntries.Add(propId, propMapEntry);
            }
            return propMapEntries;
        }

        /// <summary>
        /// Reads each child of "properties". The api and ui elements are required, even for grids
        /// and complex properties. They supply the category and section that are passed to the
        /// entry and to all of its nested children.
        /// </summary>
        private List<PropertyMapEntry> ParseMapPropertyPropertiesXml(XDocument propertyMapXml)
        {
            if (propertyMapXml == null || propertyMapXml.Root == null )
                throw new Exception("Cannot load propertyMapXml");

            XElement propertyElements = propertyMapXml.Root.Element(_propertiesElementName);
            if (propertyElements == null)
                throw new FormatException("propertyMap doesn't contain element 'properties'");

            var propMapEntries = new List<PropertyMapEntry>();
            foreach (XElement propElement in propertyElements.Elements())
            {
                var propId = GetPropertyId(propElement);

                var apiElement = propElement.Element(_apiElementName); //extracting api element
                var uiElement = propElement.Element(_uiElementName); //extracting ui element

                if (apiElement == null || uiElement == null)
                {
                    throw new FormatException($"<{_apiElementName}> or <{_uiElementName}> element not found for property {propId}");
                }

                // currently only load basic attributes
                var apiCategoryStr = GetAttributeFromElement(apiElement, _apiCategoryAttName, propId).ToUpper();
                // Attribute text is uppercased and must then match an enum member name exactly.
                // Enum.TryParse also accepts numeric text, so a number passes even if no member
                // has that value.
                DeviceSettingsCategory apiCategory;
                if (!Enum.TryParse(apiCategoryStr, out apiCategory))
                    throw new FormatException("Invalid API category: " + apiCategoryStr);

                var uiCategoryStr = GetAttributeFromElement(uiElement, _uiCategoryAttName, propId).ToUpper();
                DeviceSettingsUICategory uiCategory;
                if (!Enum.TryParse(uiCategoryStr, out uiCategory))
                    throw new FormatException("Invalid UI category: " + uiCategoryStr);

                var uiSectionStr = GetAttributeFromElement(uiElement, _uiSectionAttName, propId).ToUpper();
                DeviceSettingsUISection uiSection;
                // Section members are named category then underscore then section; for example
                // category="x" with section="y" looks up "X_Y". An error reports only the section
                // part.
                if (!Enum.TryParse(uiCategoryStr + "_" + uiSectionStr, out uiSection))
                    throw new FormatException("Invalid UI section: " + uiSectionStr);

                // Dispatches on the element's own tag name, so a property, complex property or
                // grid can each sit at the top level.
                var propMapEntry = ParsePropertyMapEntryXml(propElement, apiCategory, uiCategory, uiSection);
                propMapEntries.Add(propMapEntry);
            }

            return propMapEntries;
        }

        /// <summary>
        /// Selects the parser by tag name; any other tag throws with the element's XML in the
        /// message. Children of complex properties come back through this method, so nesting can go
        /// to any depth.
        /// </summary>
        private PropertyMapEntry ParsePropertyMapEntryXml(XElement element, DeviceSettingsCategory category,
                                                          DeviceSettingsUICategory uiCategory,
                                                          DeviceSettingsUISection uiSection)
        {
            if (element.Name == propertyElName)
            {
                return ParseNormalPropertyMap(element, DeviceSettingsGridId.Undefined, category, uiCategory, uiSection);
            }
            if (element.Name == complexPropertyElName)
            {
                return ParseComplexPropertyMap(element, category, uiCategory, uiSection);
            }
            if (element.Name == propertiesGridElemName)
            {
                return ParseGridProperyMap(element, category, uiCategory, uiSection);
            }
            throw new FormatException("Invalid tag name: " + element);
        }

        /// <summary>
        /// Keys each top-level entry by its Id and adds each grid child under its own id. Indexer
        /// assignment means a later duplicate id replaces an earlier one and does not throw.
        /// Children of complex properties are not added.
        /// </summary>
        private Dictionary<int, PropertyMapEntry> LoadPropertyMap(List<PropertyMapEntry> propertyMapEntries)
        {
            var result = new Dictionary<int, PropertyMapEntry>();
            foreach (PropertyMapEntry propertyMapEntry in propertyMapEntries)
            {
                result[propertyMapEntry.Id] = propertyMapEntry;
                if (propertyMapEntry is CommonPropertyGridInfo grid)
                {
                    foreach (CommonPropertyInfo pi in grid.Properties)
                    {
                        result[pi.Id] = pi;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one leaf entry from its attributes. The optional sp, max-multiple-values and
        /// support-id attributes may be missing. The converter element and the ui element are
        /// optional too; without a ui element the unit is NONE.
        /// </summary>
        private CommonPropertyInfo ParseNormalPropertyMap(XElement element, DeviceSettingsGridId gridId,
                                                          DeviceSettingsCategory apiCategory,
                                                          DeviceSettingsUICategory uiCategory,
                                                          DeviceSettingsUISection uiSection)
        {
            var propId = GetPropertyId(element);
            int? parentPropertyId = GetAttributeValueAsInt(element, _spAttName);
            int? maxMultipleValues = GetAttributeValueAsInt(element, _maxMultipleValuesAttName);
            XElement converterElement = element.Element(_converterElementName); //extracting converter element
            ConverterInfo converterInfo = ParsePropertyConverter(converterElement, propId);
            XElement uiElement = element.Element(_uiElementName); //extracting ui element
            // Null when there is no ui element or no unit attribute; an empty unit attribute is
            // not null, fails the enum parse and throws.
            var unitStr = GetAttributeValueOrEmpty(uiElement, _uiUnitAttName);
            var passwordPropertyInfo = ParsePasswordProperty(element);
            int? supportId = GetAttributeValueAsInt(element, support_Id);
            var uiUnit = DeviceSettingsUnitType.NONE;
            if (unitStr != null)
            {
                // The unit is parsed ignoring case, unlike the category and section names.
                if (!Enum.TryParse(unitStr, true, out uiUnit))
                    throw new FormatException("Invalid ui unit: " + unitStr);
            }

            // A missing parent id or value limit becomes 0.
            var propInfo = new CommonPropertyInfo(propId, parentPropertyId ?? 0, gridId, apiCategory, maxMultipleValues ?? 0, uiCategory, uiSection, converterInfo, passwordPropertyInfo, supportId, uiUnit);
            return propInfo;
        }

        /// <summary>
        /// A complex property must have a "properties" element; unlike a grid, that element may be
        /// empty. Each child is parsed with the parent's categories and may itself be any of the
        /// three kinds.
        /// </summary>
        private ComplexPropertyInfo ParseComplexPropertyMap(XElement element, DeviceSettingsCategory apiCategory,
                                                            DeviceSettingsUICategory uiCategory,
                                                            DeviceSettingsUISection uiSection)
        {
            var propId = GetPropertyId(element);
            int? supportId = GetAttributeValueAsInt(element, support_Id);
            XElement converterElement = element.Element(_converterElementName); //extracting converter element
            ConverterInfo converterInfo = ParsePropertyConverter(converterElement, propId);

            // parsing properties
            var children = new List<PropertyMapEntry>();
            XElement childrenElement = element.Element(_propertiesElementName);
            if (childrenElement == null)
                throw new FormatException($"Complex property {propId} doesn't contain element 'properties'");
            foreach (XElement childPropElement in childrenElement.Elements())
            {
                var childPropMapEntry = ParsePropertyMapEntryXml(childPropElement, apiCategory, uiCategory, uiSection);
                children.Add(childPropMapEntry);
            }
            return new ComplexPropertyInfo(propId, apiCategory, uiCategory, uiSection, supportId, converterInfo, children);
        }

        /// <summary>
        /// The grid's id attribute is cast to DeviceSettingsGridId. Every child is parsed as a
        /// normal property carrying that grid id, whatever its tag name. The grid needs at least
        /// one child.
        /// </summary>
        private CommonPropertyGridInfo ParseGridProperyMap(XElement element, DeviceSettingsCategory apiCategory,
                                                           DeviceSettingsUICategory uiCategory,
                                                           DeviceSettingsUISection uiSection)
        {
            var gridId = (DeviceSettingsGridId) GetPropertyId(element);
            int? supportId = GetAttributeValueAsInt(element, support_Id);
            // parse properties
            var children = new List<CommonPropertyInfo>();
            XElement childrenElement = element.Element(_propertiesElementName);
            if (childrenElement == null || !childrenElement.HasElements)
                throw new FormatException("<properties> expected for grid: " + element);
            foreach (XElement childPropElement in childrenElement.Elements())
            {
                // Catches ids that are missing or not numeric; a zero or negative id passes here
                // and is rejected by GetPropertyId inside ParseNormalPropertyMap.
                if (GetAttributeValueAsInt(childPropElement, _idAttName) == null)
                    throw new FormatException("Property 'id' expected for element " + childPropElement);
                CommonPropertyInfo propInfo = ParseNormalPropertyMap(childPropElement, gridId,
                    apiCategory,
                    uiCategory,
                    uiSection);
                children.Add(propInfo);
            }
            return new CommonPropertyGridInfo(gridId, apiCategory, uiCategory, uiSection, supportId, children);
        }

        /// <summary>
        /// Null covers a missing attribute, non-numeric text and values outside the int range.
        /// </summary>
        private int? GetAttributeValueAsInt(XElement element, string attributeName)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute != null && int.TryParse(attribute.Value, out var val))
                return val;
            return null;
        }

        /// <summary>
        /// Used for required attributes: missing, empty or whitespace-only values all throw, and
        /// the message names the property.
        /// </summary>
        private string GetAttributeFromElement(XElement element, string attributeName, int propId)
        {
            XAttribute attribute = element.Attribute(attributeName);
            if (attribute == null || string.IsNullOrWhiteSpace(attribute.Value))
                throw new FormatException(
                    $"'{attributeName}' attribute not found or empty for element <{element.Name}> of property {propId}");
            return attribute.Value;
        }

        /// <summary>
        /// Null-tolerant on both the element and the attribute; returns null rather than an empty
        /// string when either is missing.
        /// </summary>
        private string GetAttributeValueOrEmpty(XElement element, string attributeName)
        {
            XAttribute attribute = element?.Attribute(attributeName);
            return attribute?.Value;
        }

        /// <summary>
        /// Ids must be positive integers; for example "0", "-3" or "abc" all throw FormatException.
        /// </summary>
        private int GetPropertyId(XElement element)
        {
            XAttribute idAttribute = element.Attribute(_idAttName);
            int propId;
            if (idAttribute == null || !int.TryParse(idAttribute.Value, out propId) || propId <= 0)
            {
                throw new FormatException("invalid property id '" + idAttribute?.Value + "' in propertyMap");
            }

            return propId;
        }

        /// <summary>
        /// With no converter element, a default ConverterInfo is returned. Otherwise the required
        /// type attribute is matched exactly and case-sensitively against the names in the switch.
        /// The optional msteValue is parsed ignoring case, and when it is absent or blank the
        /// enum's default is used. An unknown type is logged and thrown as FormatException.
        /// </summary>
        private ConverterInfo ParsePropertyConverter(XElement converterElement, int propertyId)
        {
            if (converterElement == null)
            {
                return new ConverterInfo();
            }

            var converterType = GetAttributeFromElement(converterElement, _converterTypeAttName, propertyId);
            var msteValueStr = GetAttributeValueOrEmpty(converterElement, "msteValue");
            MsteValueType msteValueType = default;
            if (!string.IsNullOrWhiteSpace(msteValueStr) &&
                !Enum.TryParse(msteValueStr, true, out msteValueType))
            {
                throw new FormatException($"msteValue '{msteValueStr}' out of range for property={propertyId}");
            }
            // Map-based types read their value pairs from the converter element's value children;
            // others take only the mste type and property id, or nothing.
            switch (converterType)
            {
                case "Map":
                    return new MapConverter(ParseMapValues(converterElement, propertyId), msteValueType);
                case "OnOff":
                    // Returns shared instances, not new ones, so every "OnOff" property of the
                    // same mste kind uses one converter object.
                    return msteValueType == MsteValueType.OnOffMstKws ? OnOffMstConverter : OnOffMapConverter;
                case "OnOffMsteTrueFalse":
                    return OnOffMsteTrueFalseMapConverter;
                case "Time":
                    return new TimeConverter();
                case "StringToInt":
                    return new StringToIntConverter();
                case "Array":
                    return new ArrayConverter();
                case "ArrayMap":
                    return new ArrayMapConverter(ParseMapValues(converterElement, propertyId), msteValueType);
                case "LatitudeLongitude":
                    return new LatitudeLongitudeConverter();
                case "NotCaseSensitiveMap":
                    return new NotCaseSensitiveMapConverter(ParseMapValues(converterElement, propertyId),
                        msteValueType);
                case "SnmpTrap":
                    return new SnmpTrapConverter();
                case "DateTime":
                    return new DateTimeConverter();
                case "MultiSelect":
                    return new MultiSelectConverter(ParseMapValues(converterElement, propertyId), msteValueType);
                case "MaintenanceReportInterval":
                    return new MaintenanceReportIntervalConverter();
                case "FirstValueList":
                    return new FirstValueListConverter();
                case "FaxPaperOutputSettings":
                    return new FaxPaperOutputSettingsConverter();
                case "FaxBasic":
                    return new FaxBasicConverter(msteValueType, propertyId);
                case "EmailReport":
                    return new EmailReportConverter();
                case "ExternalAddressBook":
                    return new ExternalAddressBookConverter(ParseMapValues(converterElement, propertyId), msteValueType);
                case "DomainName":
                    return new DomainNameConverter(propertyId);
                case "FaxPermitOrRejectList":
                    return new FaxPermitOrRejectListConverter(msteValueType, propertyId);
                case "ProxyAccount":
                    // These converters are given the converter element itself and read their own
                    // settings from it.
                    return new ProxyAccountConverter(converterElement, msteValueType, propertyId);
                case "GroupMode":
                    return new GroupModeConverter(converterElement, msteValueType, propertyId);
                case "HomeMenu":
                    return new HomeMenuConverter(msteValueType, propertyId);
                case "FunctionKeyMap":
                    return new FunctionKeyMapConverter(ParseMapValues(converterElement, propertyId), msteValueType);
                case "IPv6StatelessIPAddresses":
                    return new IPv6StatelessIPAddressesConverter(propertyId);
                case "OptionNICIPv6StatelessIPAddressConverter":
                    return new OptionNICIPv6StatelessIPAddressConverter(propertyId);
                case "CustomPaperOriginalSize":
                    return new CustomPaperOriginalConverter(propertyId);
                case "LogicalPrinters":
                    return new LogicalPrintersConverter(msteValueType, propertyId);
                case "IPv4Filter":
                    return new IPv4FilterConverter();
                case "IPv6Filter":
                    return new IPv6FilterConverter();
                case "POP3":
                    // Uses fixed arguments and ignores the msteValue attribute and the property
                    // id.
                    return new POP3Converter(MsteValueType.OnOffMstKws, 0);
                case "IPSecRules":
                    return new IPSecRulesConverter(msteValueType);
                case "FaxEncryptionKey":
                    return new FaxEncryptionKeyConverter(msteValueType, propertyId);
                default:
                    var message = $"Unsupported property converter type='{converterType}' for propertyId={propertyId}";
                    _logger.Value.LogError(message);
                    throw new FormatException(message);
            }
        }

        /// <summary>
        /// Reads value children in document order; api and ui are required, mste and custom-ui
        /// optional. The when list stays null when a value has no when children, and is created
        /// only on the first one.
        /// </summary>
        private IReadOnlyList<MapValue> ParseMapValues(XElement converterElement, int propertyId)
        {
            var result = new List<MapValue>();
            // iterate over value elements
            foreach (XElement valueElement in converterElement.Elements(valueElName))
            {
                var api = GetAttributeFromElement(valueElement, apiAttName, propertyId);
                var ui = GetAttributeFromElement(valueElement, uiAttName, propertyId);
                var mst = GetAttributeValueOrEmpty(valueElement, mstAttName);
                var customUi = GetAttributeValueOrEmpty(valueElement, customUiAttribute);
                List<MapValueWhen> when = null;
                foreach (XElement whenElement in valueElement.Elements(whenElementName))
                {
                    var whenType = byte.Parse(GetAttributeFromElement(whenElement, spTypeAttName, propertyId));
                    var whenValue = GetAttributeFromElement(whenElement, uiAttName, propertyId);
                    if (when == null)
                    {
                        when = new List<MapValueWhen>();
                    }
                    when.Add(new MapValueWhen(whenType, whenValue));
                }
                MapValue map = new MapValue(api, ui, mst, when, customUi);
                result.Add(map);
            }
            return result;
        }

        /// <summary>
        /// Copies the basic map so the cached one is not changed, then adds the advanced entries.
        /// An id present in both throws ArgumentException, which the owning Lazy caches.
        /// </summary>
        private Dictionary<int, PropertyMapEntry> LoadAllPropertyInfo()
        {
            // unite general and advanced maps
            Dictionary<int, PropertyMapEntry> propertyMapEntries =
                new Dictionary<int, PropertyMapEntry>(GetAllPropertiesMap());
            foreach (KeyValuePair<int, PropertyMapEntry> kvp in GetAdvancedPropertyInfos())
            {
                propertyMapEntries.Add(kvp.Key, kvp.Value);
            }
            return propertyMapEntries;
        }

        /// <summary>
        /// Keeps only PropertyInfo values from the combined map; grid entries are dropped unless
        /// they are PropertyInfo.
        /// </summary>
        private Dictionary<int, PropertyInfo> LoadPropertyInfos()
        {
            var res = new Dictionary<int, PropertyInfo>();
            foreach (KeyValuePair<int, PropertyMapEntry> kvp in propertyMapEntries.Value)
            {
                if (kvp.Value is PropertyInfo propInfo)
                {
                    res.Add(kvp.Key, propInfo);
                }
            }
            return res;
        }

        /// <summary>
        /// Reads both encryption flags from the property element itself.
        /// </summary>
        private PasswordPropertyInfo ParsePasswordProperty(XElement element)
        {
            var propEncrypted = GetValueBoolPasswordProperty(element, encryptAttribute);
            var fileEncrypted = GetValueBoolPasswordProperty(element, encryptFilePasswordAttribute);
            return new PasswordPropertyInfo(propEncrypted, fileEncrypted);
        }

        /// <summary>
        /// bool.TryParse accepts "true" or "false" in any letter case; anything else, or a missing
        /// attribute, gives false.
        /// </summary>
        private bool GetValueBoolPasswordProperty(XElement element, string propName)
        {
            XAttribute element1 = element.Attribute(propName);
            if (element1 == null || !bool.TryParse(element1.Value, out var val))
                return false;
            return val;
        }
    }
}
