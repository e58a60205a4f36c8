/*
 * Converts device settings between an in-memory dictionary of property ids and UI values
 * (DeviceSettingsValues) and typed XML property documents, one per UI category, which are
 * exchanged either as a single XML file or as a zip of them. Serialize builds each category
 * document through BuildCategoryDocument. That method resolves every id in the property map,
 * converts simple values with the entry's converter, passes grid rows to a per-grid writer, and
 * lets FillPropertyElement emit typed Property elements. Deserialize walks the Property elements
 * of each file and reads typed values with GetPropertyValue. It then dispatches by id to a reader
 * that rebuilds UI values or grid rows. Properties the map does not know are kept as raw XML in
 * additionalSettings, so a later Serialize can write them back into their category. Grid readers
 * share rows through the values dictionary, keyed by grid id and matched on a key column, so
 * several properties can fill the same rows in any order.
 */
using DeviceAdapters;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.Converters;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Validation;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste
{
    /// <summary>
    /// The property map, the values validator and the zip service are resolved from the IoC
    /// container only when a property wrapper below is first read, not when the object is built.
    /// The three converter fields are ordinary instance state. Each one is set up by the calling
    /// code right before the conversion that depends on that setup.
    /// </summary>
    public class MsteValuesConverter : IMsteValuesConverter
    {
        private readonly Lazy<ILogger<MsteValuesConverter>> _loggerE = IoC.Instance().GetLazy<ILogger<MsteValuesConverter>>();
        private readonly Lazy<IZipService> _zipService = IoC.Instance().GetLazy<IZipService>();
        private readonly Lazy<IMsteXmlValidator> _xmlValidator = IoC.Instance().GetLazy<IMsteXmlValidator>();
        private readonly Lazy<IValuesValidator> _valuesValidator = IoC.Instance().GetLazy<IValuesValidator>();
        private readonly Lazy<IPropertyMapManager> _propertyMapManager = IoC.Instance().GetLazy<IPropertyMapManager>();
        /// <summary>
        /// Name given to the zip stream that Serialize returns when more than one category produced
        /// a document; a single file uses its GetFileName name instead.
        /// </summary>
        private const string _fileName = "DeviceSettings.zip";

        /// <summary>
        /// Shared by AddMsteTupleRow and DeserializeTupleGrid. Both call GetLogicType with the
        /// current list of weight values first, because the conversion that follows depends on that
        /// call.
        /// </summary>
        private readonly MediaWeightConverter _mediaWeightConverter = new MediaWeightConverter();
        /// <summary>
        /// Used only by ConvertMeasurementToMste to turn a width or height UI string into its
        /// stored form, in inches or millimetres.
        /// </summary>
        private readonly MeasurementConverter _measurementConverter = new MeasurementConverter();
        /// <summary>
        /// Holds option types between calls: SerializeInputPaperSettings sets them from the device
        /// id, and DeserializeInputPaperSettings assigns OptionTypes from the device controller
        /// before each ConvertMediaSize.
        /// </summary>
        private readonly InputPaperSizeWithCassettesGridConverter _inputPaperGridConverter = new InputPaperSizeWithCassettesGridConverter();

        /// <summary>
        /// XML vocabulary shared by readers and writers. Every setting is a Property element with
        /// an id and a type attribute. Simple types keep their text in value, list elements hold
        /// Item children that follow the same rules, and spair carries both key and value. Type
        /// names are compared with exact, case-sensitive equality.
        /// </summary>
        private const string PropertyElement = "Property";
        private const string IdAttribute = "id";
        private const string ValueAttribute = "value";
        private const string TypeAttribute = "type";
        private const string ItemElement = "Item";
        private const string KeyAttribute = "key";
        private const string StringType = "string";
        private const string IntegerType = "integer";
        private const string BooleanType = "boolean";
        private const string PairType = "spair";
        private const string ListType = "list";
        private const string NullType = "null";
        private const string DecimalType = "decimal";
        /// <summary>
        /// GetMsteType treats a boolean map converter as boolean only if one of its entries has
        /// exactly this MSTE value.
        /// </summary>
        private const string TrueValue = "True";
        /// <summary>
        /// Added to an unknown Property kept in additionalSettings to record which category file it
        /// came from, so AddUnknownProperty can put it back into the same file; the attribute is
        /// removed again before the element is written.
        /// </summary>
        private const string CategoryAttribute = "category";

        /// <summary>
        /// One file name per category; GetFileName maps both enum spellings of a category to the
        /// same name.
        /// </summary>
        private const string DefaultSettingsFileName = "DeviceDefaultSettings.xml";
        private const string NetworkSettingsFileName = "DeviceNetworkSettings.xml";
        private const string SystemSettingsFileName = "DeviceSystemSettings.xml";
        private const string AdvancedSettingsFileName = "DeviceAdvancedSettings.xml";

        /// <summary>
        /// Root element names of the four documents. GetRootElementName writes them, while
        /// GetCategoryFromRoot reads back only the default, network and system ones; an
        /// advanced-settings root yields no category.
        /// </summary>
        private const string DefaultSettingsRoot = "DeviceDefaultSettings_v5_2";
        private const string NetworkSettingsRoot = "DeviceNetworkSettings_v5_2";
        private const string SystemSettingsRoot = "DeviceSystemSettings_v5_2";
        private const string AdvancedSettingsRoot = "DeviceAdvancedSettings_v5_2";

        /// <summary>
        /// UI names of the TLS versions. ToTlsVersion and DeserializeTlsVersion pair each name with
        /// the same TSLVesrion flag in both directions, so a value survives a round trip. Together
        /// the four names are the supported list when no device controller is given.
        /// </summary>
        private const string Tls10 = "TLS1.0";
        private const string Tls11 = "TLS1.1";
        private const string Tls12 = "TLS1.2";
        private const string Tls13 = "TLS1.3";

        /// <summary>
        /// UI names of the encryption protocols, each paired with one EncryptionProtocol flag by
        /// ToEncryptionProtocol and DeserializeEncryption; all six form the default supported list.
        /// </summary>
        private const string Des = "DES";
        private const string Aes = "AES";
        private const string AesGcm = "AES-GCM";
        private const string ArcFour = "ARCFOUR";
        private const string TripleDes = "3DES";
        private const string ChaCha20Poly1305 = "CHACHA20/POLY1305";

        /// <summary>
        /// UI names of backup targets. ToBackupTargetData turns each name into an On flag, and
        /// DeserializeBackupTarget turns On flags back into these names, keeping only those the
        /// device reports, or all ten without a controller.
        /// </summary>
        private const string BackupDeviceSettings = "Device settings";
        private const string BackupNetworkSettings = "Network settings";
        private const string BackupUserInformationBox = "User information and box";
        private const string BackupCustomBox = "Custom box documents";
        private const string BackupFaxBox = "FAX box/FAX forwarding settings documents";
        private const string BackupAddressBook = "Device address book";
        private const string BackupFaxRxData = "FAX memory RX box documents";
        private const string BackupMediaCatalog = "Media catalog";
        private const string BackupJobAccountingUserAuth = "Job accounting/User authentication settings";
        private const string BackupOtherDocuments = "Other documents";

        /// <summary>
        /// Prefix written into the type attribute of every controller-type value. GetPropertyValue
        /// rewrites it to the namespace of the controller types beside BaseDeviceControllerType
        /// before loading the class, so writer and reader must agree on this exact text.
        /// </summary>
        private const string LegacyTypesNamespace = "Fenvevo.Device.Controllers.DeviceController.Types";
        /// <summary>
        /// Full type names written on each Item of the energy-saving timer and report e-mail lists
        /// by SerializeStructuredGrid.
        /// </summary>
        private const string EnergySavingTimerType = "Fenvevo.Device.Controllers.DeviceController.Types.EnergySavingTimer";
        private const string ReportEmailSettingType = "Fenvevo.Device.Controllers.DeviceController.Types.ReportEmailSetting";

        /// <summary>
        /// Maps each energy-saving timer column id to the element name holding its value inside one
        /// list Item; SerializeStructuredGrid writes through this table and EnergySavingTimerIds
        /// reads it back.
        /// </summary>
        private static readonly Dictionary<int, string> EnergySavingTimerPaths = new Dictionary<int, string>
        {
            { 30000, "DayOfTheWeek" },
            { 30001, "OnTimerEnabled" },
            { 30002, "OnTimerTime" },
            { 30003, "OffTimerEnabled" },
            { 30004, "OffTimerTime" }
        };

        /// <summary>
        /// Inverse of EnergySavingTimerPaths, used by DeserializeStructuredGrid. It is built once
        /// when the type is initialised, and ToDictionary would throw there if two ids shared a
        /// path.
        /// </summary>
        private static readonly Dictionary<string, int> EnergySavingTimerIds = EnergySavingTimerPaths.ToDictionary(pair => pair.Value, pair => pair.Key);

        /// <summary>
        /// Column ids of the report e-mail grid and their paths inside an Item. A dotted path names
        /// a nested element: 10000008 is stored on AddPaper inside EventReportItems.
        /// </summary>
        private static readonly Dictionary<int, string> ReportEmailPaths = new Dictionary<int, string>
        {
            { 31300, "RecipientEmailAddress" },
            { 31301, "Subject" },
            { 31303, "EventReportInterval" },
            { 10000008, "EventReportItems.AddPaper" },
            { 10000010, "EventReportItems.AddToner" },
            { 10000011, "EventReportItems.CoverOpen" },
            { 10000012, "EventReportItems.PaperJam" },
            { 10000009, "EventReportItems.LowToner" },
            { 10000014, "EventReportItems.AlmostFullWasteTonerBox" },
            { 10000015, "EventReportItems.FullWasteTonerBox" },
            { 10000013, "EventReportItems.AllOtherErrors" }
        };

        /// <summary>
        /// Ids whose string values FillPropertyElement marks with the integer type instead of the
        /// type it was given. The list holds int? so Contains can take the nullable propertyId
        /// directly, and a null id never matches.
        /// </summary>
        private static readonly List<int?> IntegerStringProperties = new List<int?> { 6169, 10352, 10353, 60482, 60483, 60490 };

        private ILogger<MsteValuesConverter> Logger => _loggerE.Value;

        private IZipService ZipService => _zipService.Value;

        private IValuesValidator ValuesValidator => _valuesValidator.Value;

        private IPropertyMapManager PropertyMapManager => _propertyMapManager.Value;

        /// <summary>
        /// Writes every category that has content; each document gets a checksum and becomes a
        /// MemoryStream. Zero documents give an empty XML result with an empty name, one document
        /// is returned as that file, and two or more are packed into a zip. values is changed in
        /// place by NormalizeConvertedProtocols during the first category built. deviceId only
        /// reaches the external address book and input paper setting writers.
        /// </summary>
        public MsteFileResult Serialize(DeviceSettingsValues values, string deviceId = null)
        {
            // Only categories whose document is not null get an entry, so Count is the number of
            // files produced.
            var streams = new Dictionary<DeviceSettingsUICategory, MemoryStream>();
            foreach (DeviceSettingsUICategory category in DeviceSettingsConstants.AllUICategories)
            {
                XDocument document = BuildCategoryDocument(category, values, deviceId);
                if (document != null)
                {
                    // The cast expects XmlChecksumUtility to hand back a MemoryStream; each stream
                    // is later either returned directly or added to the zip.
                    streams[category] = (MemoryStream)XmlChecksumUtility.ToStreamIncludingChecksum(document);
                }
            }

            if (streams.Count == 0)
            {
                // Nothing to write: the caller gets an empty stream typed as XML with an empty
                // file name, not null.
                return new MsteFileResult(new MemoryStream(), MsteFileType.Xml, string.Empty, null);
            }

            if (streams.Count == 1)
            {
                // A single category is returned unzipped, e.g. values that belong only to network
                // settings come back as DeviceNetworkSettings.xml.
                string name = GetFileName(streams.Keys.First());
                return new MsteFileResult(streams.Values.First(), MsteFileType.Xml, name, null);
            }

            var archive = new MemoryStream();
            // Disposing the writer ends the zip before archive is rewound. The using block covers
            // only the writer, so archive stays open for the caller.
            using (IZipWriter writer = ZipService.CreateZipWriter(archive))
            {
                foreach (KeyValuePair<DeviceSettingsUICategory, MemoryStream> pair in streams)
                {
                    writer.Add(GetFileName(pair.Key), pair.Value);
                }
            }

            // Rewind so the caller reads the zip from its first byte.
            archive.Position = 0;
            return new MsteFileResult(archive, MsteFileType.Zip, _fileName, null);
        }

        /// <summary>
        /// Reads a single XML file or a zip of them into one DeviceSettingsValues, and returns
        /// properties the map does not know through additionalSettings as raw XML keyed by id.
        /// deviceController and deviceSettingsInfo are optional. Without them, supported-parameter
        /// filters fall back to their default lists, spType is 0, and the energy-saving conversion
        /// at the end is skipped. Any other MsteFileType throws ArgumentOutOfRangeException.
        /// </summary>
        public DeviceSettingsValues Deserialize(Stream stream, MsteFileType type, out Dictionary<int, string> additionalSettings, IDeviceControllerAdapter deviceController = null, DeviceSettingsDeviceInfo deviceSettingsInfo = null)
        {
            additionalSettings = new Dictionary<int, string>();
            DeviceSettingsValues values;
            if (type == MsteFileType.Zip)
            {
                values = DeserializeArchive(stream, additionalSettings, deviceController, deviceSettingsInfo);
            }
            else if (type == MsteFileType.Xml)
            {
                values = new DeviceSettingsValues();
                // XDocument.Load throws on malformed XML, and nothing in this method catches it.
                XDocument document = XDocument.Load(stream);
                DeserializeDocument(document, values, additionalSettings, deviceController, deviceSettingsInfo);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(type));
            }

            // The energy-saving value at key 30000 can be rebuilt as a grid only with device info,
            // because the grid builder needs the model name and the supported grids.
            if (values.ContainsKey(30000) && deviceSettingsInfo != null)
            {
                values = ConvertEnergySavingTimers(values, deviceSettingsInfo);
            }

            return values;
        }

        public object GetPropertyValue(string element)
        {
            // Parses a serialized Property or Item element and reads it through the XElement
            // overload; malformed text throws XmlException.
            return GetPropertyValue(XElement.Parse(element));
        }

        /// <summary>
        /// Turns one typed element into a CLR value by its type attribute. list gives an ArrayList
        /// of the Item children read recursively, null gives null, and spair gives a KeyValuePair
        /// of strings. boolean, integer, decimal and string are parsed from the value attribute.
        /// Any other type name is treated as a controller type and loaded by reflection. Parse and
        /// load failures are logged and yield null instead of throwing.
        /// </summary>
        public object GetPropertyValue(XElement element)
        {
            string type = element.Attribute(TypeAttribute)?.Value;
            if (type.Equals(ListType))
            {
                // Children other than Item are skipped, so the list length is the number of Item
                // elements; nested lists come back as nested ArrayLists.
                var items = new ArrayList();
                foreach (XElement child in element.Elements())
                {
                    if (child != null && child.Name.LocalName.Equals(ItemElement))
                    {
                        items.Add(GetPropertyValue(child));
                    }
                }
                return items;
            }

            if (type.Equals(NullType))
            {
                return null;
            }

            if (type.Equals(PairType))
            {
                try
                {
                    string pairValue = element.Attribute(ValueAttribute)?.Value;
                    // Missing key or value attributes give null members instead of failing.
                    return new KeyValuePair<string, string>(element.Attribute(KeyAttribute)?.Value, pairValue);
                }
                catch (FormatException ex)
                {
                    Logger.LogError("GetPropertyValue(): Exception occurred during obtaining value for element with type = '" + type + "': " + ex);
                    return null;
                }
            }

            // Every element with a value attribute ends here. A recognised simple type returns its
            // parsed value, and an unrecognised type with a value attribute returns null without
            // trying reflection.
            XAttribute valueAttribute = element.Attribute(ValueAttribute);
            if (valueAttribute != null)
            {
                try
                {
                    if (type.Equals(BooleanType))
                    {
                        return bool.Parse(valueAttribute.Value);
                    }
                    if (type.Equals(IntegerType))
                    {
                        // int.Parse uses the current culture and throws FormatException on text
                        // such as 1.5, which the catch below turns into null; OverflowException is
                        // not caught here.
                        return int.Parse(valueAttribute.Value);
                    }
                    if (type.Equals(DecimalType))
                    {
                        return decimal.Parse(valueAttribute.Value);
                    }
                    if (type.Equals(StringType))
                    {
                        return valueAttribute.Value;
                    }
                }
                catch (FormatException ex)
                {
                    Logger.LogError("GetPropertyValue(): FormatException occurred during obtaining value for element with type = '" + type + "': " + ex);
                }
                return null;
            }

            // Elements without a value attribute are controller objects whose contents
            // ParceXmlElement reads from the element itself.
            try
            {
                if (type.Contains(LegacyTypesNamespace))
                {
                    // Files written by FillPropertyElement carry the legacy prefix. Swapping it
                    // for the local namespace lets the assembly lookup find the class, and the
                    // replacement is plain text, so the prefix must appear exactly as written.
                    type = type.Replace(LegacyTypesNamespace, "VELRITIX.AccessDevice.DeviceController.Types");
                }

                // Only classes in the same assembly as BaseDeviceControllerType can be found; an
                // unknown name returns null rather than throwing.
                Type controllerType = typeof(BaseDeviceControllerType).Assembly.GetType(type);
                if (controllerType == null)
                {
                    return null;
                }

                // Activator needs a public parameterless constructor, and a created object that is
                // not a BaseDeviceControllerType falls through to the final null.
                if (Activator.CreateInstance(controllerType) is BaseDeviceControllerType controllerValue)
                {
                    controllerValue.ParceXmlElement(XmlExtensionMethods.ToXmlElement(element));
                    return controllerValue;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("GetPropertyValue(): Exception occurred during obtaining value for serialized element with type = '" + type + "': " + ex);
                return null;
            }

            return null;
        }

        /// <summary>
        /// Returns the raw value text of a string, boolean, integer or decimal element without
        /// parsing it. It returns an empty string for lists, pairs, null and controller types, or
        /// when the value attribute is missing. XElement.Parse throws on malformed input.
        /// </summary>
        public string GetValueIfSimplePropertyType(string xmlElement)
        {
            XElement element = XElement.Parse(xmlElement);
            string type = element.Attribute(TypeAttribute)?.Value;
            try
            {
                if (type.Equals(StringType) || type.Equals(BooleanType) || type.Equals(IntegerType) || type.Equals(DecimalType))
                {
                    XAttribute valueAttribute = element.Attribute(ValueAttribute);
                    if (valueAttribute != null)
                    {
                        return valueAttribute.Value;
                    }
                }
            }
            catch (FormatException ex)
            {
                Logger.LogError("GetValueIfSimplePropertyType(): FormatException occurred during obtaining value for element with type = '" + type + "': " + ex);
            }
            return string.Empty;
        }

        private bool TryFindPropertyMapEntry(Dictionary<int, PropertyMapEntry> map, int id, out PropertyMapEntry entry)
        {
            // Id 60283 is looked up under 10134, so during serializing both ids share one map
            // entry; DeserializePop3 can merge the two in the other direction.
            id = id == 60283 ? 10134 : id;
            if (map.TryGetValue(id, out entry))
            {
                return true;
            }

            // The id is not a top-level entry, so the columns of every grid are searched and the
            // column's CommonPropertyInfo is returned. A grid column stored under its own key is
            // still converted with its own converter. This scan runs over all grids for each such
            // id.
            foreach (KeyValuePair<int, PropertyMapEntry> pair in map)
            {
                if (pair.Value is CommonPropertyGridInfo gridInfo)
                {
                    foreach (CommonPropertyInfo property in gridInfo.Properties)
                    {
                        if (property.Id == id)
                        {
                            entry = property;
                            return true;
                        }
                    }
                }
            }

            entry = null;
            return false;
        }

        /// <summary>
        /// Same two-step search as TryFindPropertyMapEntry but without the 60283 alias;
        /// DeserializeDocument uses it to decide whether a Property is known.
        /// </summary>
        private bool ContainsProperty(Dictionary<int, PropertyMapEntry> map, int id)
        {
            if (map.ContainsKey(id))
            {
                return true;
            }

            foreach (KeyValuePair<int, PropertyMapEntry> pair in map)
            {
                if (pair.Value is CommonPropertyGridInfo gridInfo)
                {
                    foreach (CommonPropertyInfo property in gridInfo.Properties)
                    {
                        if (property.Id == id)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the document for one category from all values. Each key is resolved in the full
        /// property map, and values filed under other categories are skipped. Simple properties are
        /// converted and written as one Property each, and grid values go to SerializeGrid. Unknown
        /// keys are written only when their saved XML names this category. Returns null when
        /// nothing was added, so Serialize creates no file for that category.
        /// </summary>
        private XDocument BuildCategoryDocument(DeviceSettingsUICategory category, DeviceSettingsValues values, string deviceId = null)
        {
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }
            if (!System.Enum.IsDefined(typeof(DeviceSettingsUICategory), category))
            {
                throw new ArgumentOutOfRangeException(nameof(category));
            }

            Dictionary<int, PropertyMapEntry> map = PropertyMapManager.GetAllPropertiesWithAdvanced();
            // Lazy so the root exists only once some writer first touches document.Value;
            // IsValueCreated at the end then tells whether anything was written.
            var document = new Lazy<XDocument>(() => new XDocument(new XElement(GetRootElementName(category))));
            // Created only when a password or proxy account actually needs protecting; writing
            // passes true here, while DeserializeDocument builds its helper with false.
            var encryption = new Lazy<EncryptionDesHelper>(() => new EncryptionDesHelper(true));
            // Moves converted protocol ids back onto their original ids before the lookups below.
            // This edits the caller's dictionary, so later category calls find no converted keys
            // left.
            values = NormalizeConvertedProtocols(values);

            foreach (KeyValuePair<int, object> pair in values)
            {
                if (!TryFindPropertyMapEntry(map, pair.Key, out PropertyMapEntry entry))
                {
                    // An unknown key is expected to hold one Property element as XML text, in the
                    // form DeserializeDocument keeps in additionalSettings; AddUnknownProperty
                    // writes it only into the category it came from.
                    AddUnknownProperty(document, category, pair.Value);
                    continue;
                }

                // Each category call walks all values, and only entries filed under this category
                // are written.
                if (entry.UICategory != category)
                {
                    continue;
                }

                var gridInfo = entry as CommonPropertyGridInfo;
                var rows = pair.Value as List<DeviceSettingsValues>;
                // Grid values may arrive as a list of rows or as JSON text of such a list, so the
                // JSON is deserialized and both reach SerializeGrid the same way. Malformed JSON
                // throws here.
                if (gridInfo != null && rows == null && pair.Value is string json)
                {
                    rows = JsonConvert.DeserializeObject<List<DeviceSettingsValues>>(json);
                }

                if (entry is PropertyInfo propertyInfo)
                {
                    // False means nothing more is written for this key: custom sizes have already
                    // written their own elements, and some function keys are left out.
                    if (!TryConvertToMste(propertyInfo, pair.Key, pair.Value, document, encryption, deviceId, out object mste))
                    {
                        continue;
                    }

                    // This type is used only when the converted value is a string; other CLR types
                    // choose their own type in FillPropertyElement.
                    string type = GetMsteType(propertyInfo);
                    var propertyElement = new XElement(PropertyElement, new XAttribute(IdAttribute, pair.Key));
                    FillPropertyElement(propertyElement, mste, type, pair.Key);
                    document.Value.Root.Add(propertyElement);
                }
                else if (gridInfo != null && rows != null)
                {
                    // Grid values go to the per-grid writer; a grid entry whose value is neither a
                    // row list nor JSON text is not written.
                    SerializeGrid(document, gridInfo, rows, encryption, deviceId);
                }
            }

            return document.IsValueCreated ? document.Value : null;
        }

        /// <summary>
        /// Puts back a property the map does not know. This happens only when its text parses as
        /// XML and its category attribute names exactly this category; anything else is dropped
        /// without logging. The category attribute is stripped so the marker does not appear in the
        /// written file.
        /// </summary>
        private void AddUnknownProperty(Lazy<XDocument> document, DeviceSettingsUICategory category, object value)
        {
            // value.ToString() is parsed, so the stored text must be one complete element.
            XElement element = TryParseElement(value.ToString());
            if (element == null)
            {
                return;
            }

            XAttribute categoryAttribute = element.Attribute(CategoryAttribute);
            if (categoryAttribute == null || !System.Enum.TryParse(categoryAttribute.Value, out DeviceSettingsUICategory elementCategory) || category != elementCategory)
            {
                return;
            }

            categoryAttribute.Remove();
            document.Value.Root.Add(element);
        }

        /// <summary>
        /// Picks the writer by casting the grid id to DeviceSettingsGridId. The three external
        /// address books share one writer, and grids not listed are not written at all. deviceId
        /// reaches only the input paper setting writer.
        /// </summary>
        private void SerializeGrid(Lazy<XDocument> document, CommonPropertyGridInfo gridInfo, List<DeviceSettingsValues> rows, Lazy<EncryptionDesHelper> encryption, string deviceId)
        {
            switch ((DeviceSettingsGridId)gridInfo.Id)
            {
                case DeviceSettingsGridId.ExternalAddressBook:
                case DeviceSettingsGridId.FaxServerExternalAddressBook:
                case DeviceSettingsGridId.AdditionalExternalAddressBook:
                    SerializeExternalAddressBook(document, rows, encryption);
                    break;
                case DeviceSettingsGridId.EnergySavingTimer:
                    SerializeStructuredGrid(document, 30000, rows, EnergySavingTimerPaths, EnergySavingTimerType);
                    break;
                case DeviceSettingsGridId.ReportEmailSetting:
                    SerializeStructuredGrid(document, 31300, rows, ReportEmailPaths, ReportEmailSettingType);
                    break;
                case DeviceSettingsGridId.InputPaperSize:
                    SerializeInputPaperGrid(document, rows, gridInfo);
                    break;
                case DeviceSettingsGridId.MediaWeight:
                    SerializeMediaWeightGrid(document, rows);
                    break;
                case DeviceSettingsGridId.InputPaperMargin:
                    SerializeMarginGrid(document, rows);
                    break;
                case DeviceSettingsGridId.OutputPaperAdjustment:
                    SerializeOffsetGrid(document, rows);
                    break;
                case DeviceSettingsGridId.InputPaperSetting:
                    SerializeInputPaperSettings(document, rows, gridInfo, deviceId);
                    break;
            }
        }

        /// <summary>
        /// Converts one UI value to the form FillPropertyElement writes. The order of checks
        /// matters. Passwords are protected first, then id-specific rules run before the generic
        /// UiToMste, and list results are reshaped into controller objects for hash, TLS,
        /// encryption and backup settings. Returns true with mste set when the caller should write
        /// one Property, and false when it should write nothing more.
        /// </summary>
        private bool TryConvertToMste(PropertyInfo propertyInfo, int key, object value, Lazy<XDocument> document, Lazy<EncryptionDesHelper> encryption, string deviceId, out object mste)
        {
            mste = null;
            // Passwords skip the converter: the UI text is protected with the shared helper and
            // written as returned. A value that is not a string reaches Protect as null.
            if (propertyInfo is CommonPropertyInfo commonInfo && (commonInfo.PasswordPropertyInfo.IsPassword || commonInfo.PasswordPropertyInfo.IsFilePassword))
            {
                mste = encryption.Value.Protect(value as string, false);
                return true;
            }

            // Set before any of the conversions below, so the converter has its map entry when it
            // runs.
            propertyInfo.Converter.PropMapEntry = propertyInfo;
            int id = propertyInfo.Id;

            // Sanitization schedule values are written exactly as they are held in the UI
            // dictionary.
            if (DevicePropertyList._sanitizationSchedule.Contains(id))
            {
                mste = value;
                return true;
            }

            // The external address book setting is converted together with the device id. The cast
            // fails if this id has a converter of another type.
            if (id == 30800)
            {
                mste = ((ExternalAddressBookConverter)propertyInfo.Converter).ConvertExternalAddressBookToStandard(deviceId, value);
                return true;
            }

            // Function key settings are converted normally but skipped when the result is a string
            // array whose first entry names Fax, InternetFax or Application, so those keys are
            // left out of the file.
            if (DevicePropertyList._customizePanelFunctionKeySettings.Contains(id))
            {
                mste = propertyInfo.Converter.UiToMste(value);
                string[] skippedKeys =
                {
                    HomeMenuMainFunctionalityAreaItemType.Fax.ToString(),
                    HomeMenuMainFunctionalityAreaItemType.InternetFax.ToString(),
                    HomeMenuMainFunctionalityAreaItemType.Application.ToString()
                };
                return !(mste is string[] functionKeys && skippedKeys.Contains(functionKeys[0]));
            }

            // Custom paper and original sizes are written as up to three Properties: the size
            // itself plus the X and Y ids from _customEnableSizeDictionary. Each one is written
            // only when SerializeUi produced a non-empty list for it. Returning false keeps the
            // caller from writing one more element under the same key.
            if ((id == 60328 || id == 60329) && propertyInfo.Converter is CustomPaperOriginalConverter customConverter)
            {
                if (customConverter.SerializeUi(value) is Dictionary<int, List<string>> sizes)
                {
                    string type = GetMsteType(propertyInfo);
                    AddCustomSizeProperty(document, sizes, id, type, key);
                    AddCustomSizeProperty(document, sizes, DevicePropertyList._customEnableSizeDictionary[id]["X"], type, key);
                    AddCustomSizeProperty(document, sizes, DevicePropertyList._customEnableSizeDictionary[id]["Y"], type, key);
                }
                return false;
            }

            mste = propertyInfo.Converter.UiToMste(value);

            // For these two ids the converted UI words are folded into On and Off. Job owner only
            // and Permit become On, All users and Prohibit become Off, and any other value is kept
            // as converted.
            if (id == 60057 || id == 60124)
            {
                switch (mste as string)
                {
                    case "Job owner only":
                    case "Permit":
                        mste = "On";
                        break;
                    case "All users":
                    case "Prohibit":
                        mste = "Off";
                        break;
                }
                return true;
            }

            // Written as a one-item list; DeserializeSimpleProperty reads it back with
            // GetFirstItemValue.
            if (id == 5651)
            {
                mste = new List<string> { mste.ToString() };
                return true;
            }

            // New taskbar settings hold comma-separated text, which is split with trimming, so "A,
            // B" becomes the list A and B. DeserializeTaskbarItem later picks one entry per id
            // from such a list.
            if (mste is string text && !string.IsNullOrWhiteSpace(text) && DevicePropertyList._customizePanelTaskbarSettingsNew.Contains(id))
            {
                mste = text.Split(',', StringSplitOptions.TrimEntries).ToList();
                return true;
            }

            // List results are reshaped according to the id group they belong to; a list whose id
            // is in none of the groups is written as a plain list.
            if (mste is IEnumerable items)
            {
                // Items are joined with +, so [A, B] becomes A+B;
                // DeserializeCertificateAutoVerification splits on the same character.
                if (DevicePropertyList._certificateAutoVerificationProperties.Contains(id))
                {
                    var parts = new List<string>();
                    foreach (object item in items)
                    {
                        parts.Add(item.ToString());
                    }
                    mste = string.Join("+", parts);
                }
                else if (DevicePropertyList._hashProperties.Contains(id))
                {
                    mste = ToHash(items);
                }
                else if (DevicePropertyList._tlsVersionProperties.Contains(id))
                {
                    mste = ToTlsVersion(items);
                }
                else if (DevicePropertyList._encryptionProperties.Contains(id))
                {
                    mste = ToEncryptionProtocol(items);
                }
                else if (DevicePropertyList._backupRestoreProperty.Contains(id))
                {
                    mste = ToBackupTargetData(items);
                }
                else if (DevicePropertyList._proxyAccountTypeProperties.Contains(id))
                {
                    // A proxy account is a three-entry list of user name, password and service
                    // type. The password is protected and the account is written as one
                    // ProxyAccount; any other shape keeps the converter output.
                    if (items is List<string> account && account.Count == 3)
                    {
                        string password = encryption.Value.Protect(account[1], false);
                        mste = new List<ProxyAccount>
                        {
                            new ProxyAccount { UserName = account[0], Password = password, ServiceType = account[2] }
                        };
                    }
                }
                else if (DevicePropertyList._protocolAvailableNetworkSettings.Contains(id))
                {
                    // Removes the word network and trims, so "Wired network" becomes "Wired";
                    // DeserializeSimpleProperty appends it again for Wired, Wireless and Wi-Fi
                    // Direct.
                    var networks = new List<string>();
                    foreach (string network in items)
                    {
                        networks.Add(network.Replace("network", "").Trim());
                    }
                    mste = networks;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes one custom size Property under propertyId when SerializeUi produced a non-empty
        /// list for it; a missing or empty list writes nothing. key is passed as the id for
        /// FillPropertyElement, so its id-based type rules follow the original key rather than
        /// propertyId.
        /// </summary>
        private void AddCustomSizeProperty(Lazy<XDocument> document, Dictionary<int, List<string>> sizes, int propertyId, string type, int key)
        {
            if (sizes.TryGetValue(propertyId, out List<string> items) && items.Count > 0)
            {
                var propertyElement = new XElement(PropertyElement, new XAttribute(IdAttribute, propertyId));
                FillPropertyElement(propertyElement, items, type, key);
                document.Value.Root.Add(propertyElement);
            }
        }

        /// <summary>
        /// Sets Sha1 or Sha2 to On for each matching item name. Other names are ignored, and flags
        /// that are never set stay null, which DeserializeHash reads as not selected.
        /// </summary>
        private static Hash ToHash(IEnumerable items)
        {
            var hash = new Hash();
            foreach (object item in items)
            {
                if (item.ToString() == "SHA1")
                {
                    hash.Sha1 = "On";
                }
                if (item.ToString() == "SHA2")
                {
                    hash.Sha2 = "On";
                }
            }
            return hash;
        }

        /// <summary>
        /// Sets one TSLVesrion flag per matching UI name, pairing each name with the same flag that
        /// DeserializeTlsVersion reads back; unknown names are ignored.
        /// </summary>
        private static TSLVesrion ToTlsVersion(IEnumerable items)
        {
            var version = new TSLVesrion();
            foreach (object item in items)
            {
                switch (item.ToString())
                {
                    case Tls10:
                        version.Ssl3 = "On";
                        break;
                    case Tls11:
                        version.Tls1 = "On";
                        break;
                    case Tls12:
                        version.Tls2 = "On";
                        break;
                    case Tls13:
                        version.Tls3 = "On";
                        break;
                }
            }
            return version;
        }

        /// <summary>
        /// Same pattern for encryption protocols: each recognised name sets its flag to On, and
        /// anything else is ignored.
        /// </summary>
        private static EncryptionProtocol ToEncryptionProtocol(IEnumerable items)
        {
            var protocol = new EncryptionProtocol();
            foreach (object item in items)
            {
                switch (item.ToString())
                {
                    case Aes:
                        protocol.Aes = "On";
                        break;
                    case AesGcm:
                        protocol.Aes_gcm = "On";
                        break;
                    case ArcFour:
                        protocol.Arc_four = "On";
                        break;
                    case ChaCha20Poly1305:
                        protocol.Chacha20_poly1305 = "On";
                        break;
                    case Des:
                        protocol.Des = "On";
                        break;
                    case TripleDes:
                        protocol._3Des = "On";
                        break;
                }
            }
            return protocol;
        }

        /// <summary>
        /// Turns backup target names into On flags; All and None have their own flags besides the
        /// ten named targets.
        /// </summary>
        private static BackupTargetData ToBackupTargetData(IEnumerable items)
        {
            var target = new BackupTargetData();
            foreach (object item in items)
            {
                switch (item.ToString())
                {
                    case "All":
                        target.All = "On";
                        break;
                    case "None":
                        target.None = "On";
                        break;
                    case BackupDeviceSettings:
                        target.Device = "On";
                        break;
                    case BackupNetworkSettings:
                        target.Network = "On";
                        break;
                    case BackupUserInformationBox:
                        target.UserInformationBox = "On";
                        break;
                    case BackupCustomBox:
                        target.CustomBox = "On";
                        break;
                    case BackupFaxBox:
                        target.FaxBox = "On";
                        break;
                    case BackupAddressBook:
                        target.AddressBook = "On";
                        break;
                    case BackupFaxRxData:
                        target.FaxRXdata = "On";
                        break;
                    case BackupMediaCatalog:
                        target.MediaCatalog = "On";
                        break;
                    case BackupJobAccountingUserAuth:
                        target.JobAccountingUserAuth = "On";
                        break;
                    case BackupOtherDocuments:
                        target.OtherDoc = "On";
                        break;
                }
            }
            return target;
        }

        /// <summary>
        /// Writes value into element as a typed property, choosing the type from the CLR value. The
        /// cases are null, string, int, bool, decimal, enum, string pair, any other sequence as a
        /// list, and controller objects through their own FillXmlElement. Order matters because a
        /// string is also IEnumerable and must be caught before the list case. type is used only
        /// for strings, while propertyId drives the special cases. A value of any other kind leaves
        /// the element without a type.
        /// </summary>
        private void FillPropertyElement(XElement element, object value, string type = null, int? propertyId = null)
        {
            if (value == null)
            {
                // Null is written as an empty string so the element still has a value; only 6172
                // keeps an explicit null type, which GetPropertyValue reads back as null.
                if (propertyId == 6172)
                {
                    element.SetAttributeValue(TypeAttribute, NullType);
                    return;
                }
                element.SetAttributeValue(TypeAttribute, StringType);
                element.SetAttributeValue(ValueAttribute, "");
                return;
            }

            if (value is string)
            {
                // A string takes integer for ids in IntegerStringProperties, otherwise the given
                // type, otherwise string; e.g. a string value for 6169 is written with type
                // integer.
                element.SetAttributeValue(TypeAttribute, IntegerStringProperties.Contains(propertyId) ? IntegerType : type ?? StringType);
                element.SetAttributeValue(ValueAttribute, value.ToString());
                return;
            }

            if (value is int)
            {
                element.SetAttributeValue(TypeAttribute, IntegerType);
                element.SetAttributeValue(ValueAttribute, value.ToString());
                return;
            }

            if (value is bool)
            {
                element.SetAttributeValue(TypeAttribute, BooleanType);
                element.SetAttributeValue(ValueAttribute, value.ToString());
                return;
            }

            if (value is decimal)
            {
                element.SetAttributeValue(TypeAttribute, DecimalType);
                element.SetAttributeValue(ValueAttribute, value.ToString());
                return;
            }

            // Enums are written by name, typed as string.
            if (value.GetType().IsEnum)
            {
                element.SetAttributeValue(TypeAttribute, StringType);
                element.SetAttributeValue(ValueAttribute, value.ToString());
                return;
            }

            if (value is KeyValuePair<string, string> pair)
            {
                element.SetAttributeValue(TypeAttribute, PairType);
                element.SetAttributeValue(KeyAttribute, pair.Key);
                element.SetAttributeValue(ValueAttribute, pair.Value);
                return;
            }

            // Each item becomes an Item child filled by the same rules. propertyId is passed down
            // so id-based rules still apply, but type is not, so string items default to string.
            if (value is IEnumerable items)
            {
                element.SetAttributeValue(TypeAttribute, ListType);
                foreach (object item in items)
                {
                    var itemElement = new XElement(ItemElement);
                    FillPropertyElement(itemElement, item, null, propertyId);
                    element.Add(itemElement);
                }
            }
            else if (value is BaseDeviceControllerType controllerValue)
            {
                // Id 60283 always writes the class name POP3CertificateAutoVerification, and any
                // other object writes its own class name. GetPropertyValue resolves the name back
                // after swapping the namespace.
                string typeName = propertyId == 60283 ? "POP3CertificateAutoVerification" : controllerValue.GetType().Name;
                element.SetAttributeValue(TypeAttribute, LegacyTypesNamespace + "." + typeName);
                controllerValue.FillXmlElement(element);
            }
        }

        /// <summary>
        /// Every file in the archive is read as XML into the same values and additionalSettings.
        /// File names are not checked, so a file's category comes only from its root element. When
        /// two files carry the same id, the handler decides which value stays: AddValue keeps the
        /// first, and direct assignments keep the last.
        /// </summary>
        private DeviceSettingsValues DeserializeArchive(Stream stream, Dictionary<int, string> additionalSettings, IDeviceControllerAdapter deviceController = null, DeviceSettingsDeviceInfo deviceSettingsInfo = null)
        {
            Dictionary<string, MemoryStream> files = ZipService.Extract(stream, null, null);
            var values = new DeviceSettingsValues();
            foreach (KeyValuePair<string, MemoryStream> file in files)
            {
                XDocument document = XDocument.Load(file.Value);
                DeserializeDocument(document, values, additionalSettings, deviceController, deviceSettingsInfo);
            }
            return values;
        }

        /// <summary>
        /// Rebuilds the dictionary with the energy-saving value at 30000 replaced by a grid from
        /// PropertyValueMapper; every other pair is copied unchanged.
        /// </summary>
        private DeviceSettingsValues ConvertEnergySavingTimers(DeviceSettingsValues values, DeviceSettingsDeviceInfo deviceSettingsInfo)
        {
            var result = new DeviceSettingsValues();
            var mapper = new PropertyValueMapper(deviceSettingsInfo.Device.ModelName);
            foreach (KeyValuePair<int, object> pair in values)
            {
                if (pair.Key == 30000)
                {
                    // The value at 30000 must be JSON text of a timer list; any other type fails
                    // the cast.
                    List<EnergySavingTimer> timers = JsonConvert.DeserializeObject<List<EnergySavingTimer>>((string)pair.Value);
                    var grid = (GridSettingValueInfo)mapper.BuildGridValue(deviceSettingsInfo.SupportedGrids, timers.ToArray(), DeviceSettingsGridId.EnergySavingTimer);
                    // The grid is stored under the id the mapper returns, and Add throws if that
                    // id is already a key in the result.
                    result.Add(grid.GridId, grid.GridValues);
                }
                else
                {
                    result.Add(pair.Key, pair.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one settings document into values. Each Property with a numeric id takes one of
        /// three paths. It is kept back as raw XML when neither the map nor the extra id lists know
        /// it, handed to the converter service, or dispatched by id to a reader that builds a UI
        /// value or grid rows. After all elements, duplicate settings are filled from their
        /// originals.
        /// </summary>
        private void DeserializeDocument(XDocument document, DeviceSettingsValues values, Dictionary<int, string> additionalSettings, IDeviceControllerAdapter deviceController = null, DeviceSettingsDeviceInfo deviceSettingsInfo = null)
        {
            if (values == null)
            {
                throw new ArgumentNullException("outValues");
            }

            Dictionary<int, PropertyMapEntry> map = PropertyMapManager.GetAllPropertiesWithAdvanced();
            // Unprotects passwords, and is created only when a password field or proxy account is
            // actually read.
            var encryption = new Lazy<EncryptionDesHelper>(() => new EncryptionDesHelper(false));
            // Null for a root other than default, network or system; unknown properties from such
            // a file are then kept without a category attribute.
            DeviceSettingsUICategory? category = GetCategoryFromRoot(document.Root);

            foreach (XElement element in document.Root.Elements(PropertyElement))
            {
                string idText = element.Attribute(IdAttribute)?.Value;
                // Elements with a missing, blank or non-numeric id are ignored.
                if (string.IsNullOrWhiteSpace(idText) || !int.TryParse(idText, out int id))
                {
                    continue;
                }

                // An id counts as known if the map has it directly or as a grid column, or if it
                // is one of the password policy, account lockout, custom size or certificate
                // verification ids handled further down.
                if (!ContainsProperty(map, id)
                    && !PasswordPolicySettingsIds.PasswordPolicProperties.Contains(id)
                    && !PasswordPolicySettingsIds.AccountLockoutProperties.Contains(id)
                    && !DevicePropertyList._customPaperSizeSettings.Contains(id)
                    && !DevicePropertyList._customOriginalSizeSettings.Contains(id)
                    && !DevicePropertyList._certificateAutoVerificationProperties.Contains(id))
                {
                    // The first unknown element for an id is kept. A second one with the same id,
                    // e.g. from another file in the zip, is logged and dropped.
                    if (additionalSettings.ContainsKey(id))
                    {
                        Logger.LogDebug($"Deserialize(): Property with id = {id} is not supported and skipped.");
                    }
                    else if (category.HasValue)
                    {
                        // The element is copied through a parse so the category can be added
                        // without changing the source document; if parsing fails, the original
                        // text is stored without a category.
                        XElement copy = TryParseElement(element.ToString());
                        if (copy == null)
                        {
                            additionalSettings.Add(id, element.ToString());
                        }
                        else
                        {
                            copy.SetAttributeValue(CategoryAttribute, category.Value.ToString());
                            additionalSettings.Add(id, copy.ToString());
                        }
                    }
                    else
                    {
                        additionalSettings.Add(id, element.ToString());
                    }
                    continue;
                }

                // A new service is created for every element, so the 5402 flag set below does not
                // carry over to later properties.
                var propertiesConverter = new PropertiesConverterService();
                if (propertiesConverter.ContainsConverter(id))
                {
                    // For 5402 the service's flag is set only when the device model reports
                    // read-write access for this id, which needs both a model handler and a device
                    // controller.
                    if (id == 5402)
                    {
                        ModelHandler modelHandler = ModelHandler.getModelHandler();
                        if (modelHandler != null && deviceController != null && modelHandler.getWsdlAccess(id, deviceController.DeviceModel).Equals("rw"))
                        {
                            propertiesConverter.IsPropertyKWMSDLSupported = true;
                        }
                    }
                    // Properties the service converts are complete after this call and skip the
                    // reader switch below.
                    propertiesConverter.DesirializeMste(element, values, id);
                    continue;
                }

                // External address book properties are columns of one grid, and each id fills its
                // own column across the rows.
                if (DevicePropertyList._externalAddressBooks.Contains(id))
                {
                    DeserializeExternalAddressBook(element, values, map, id, (int)DeviceSettingsGridId.ExternalAddressBook, encryption);
                    continue;
                }

                if (DevicePropertyList._faxServerExternalAddressBooks.Contains(id))
                {
                    DeserializeExternalAddressBook(element, values, map, id, (int)DeviceSettingsGridId.FaxServerExternalAddressBook, encryption);
                    continue;
                }

                // Ids listed here need a dedicated reader, and ids sharing a case label share one.
                // Every other known id goes to DeserializeSimpleProperty.
                switch (id)
                {
                    case 30000:
                        DeserializeStructuredGrid(element, values, DeviceSettingsGridId.EnergySavingTimer, EnergySavingTimerIds);
                        break;
                    case 5401:
                    case 5402:
                    case 6782:
                    case 6783:
                        // Input paper size, media type and measurements are columns of the
                        // InputPaperSize grid, matched to rows by cassette.
                        DeserializeInputPaperGridProperty(element, values, id);
                        break;
                    case 60584:
                        DeserializeInputPaperSettings(element, values, id, deviceController);
                        break;
                    case 5425:
                        DeserializeInputPaperGridProperty(element, values, id);
                        // Confirmation 5425 fills both the input paper size grid and the input
                        // paper setting grid.
                        DeserializeInputPaperSettings(element, values, id, deviceController);
                        break;
                    case 5501:
                        // Supported weights come from device parameter 7009. Without a controller
                        // the list is null, and DeserializeTupleGrid uses the plain value
                        // converter.
                        string[] supportedWeights = deviceController?.GetSupportedParameters(7009);
                        DeserializeTupleGrid(element, values, DeviceSettingsGridId.MediaWeight, 5500, 5501, supportedWeights);
                        break;
                    case 5503:
                        DeserializeTupleGrid(element, values, DeviceSettingsGridId.MediaWeight, 5500, 5503, null);
                        break;
                    case 6118:
                        // Stored as the first list item's value, or as the value attribute when
                        // the element is not a list; no converter is applied.
                        values[id] = GetFirstItemValue(element);
                        break;
                    case 60060:
                        DeserializeOnOffValue(element, values, 60060);
                        break;
                    case 6172:
                        DeserializeFaxPaperOutput(element, values, map, id, deviceController, deviceSettingsInfo);
                        break;
                    case 31008:
                        // 31008 is converted with its map converter after its map entry is set on
                        // the converter, without the special cases of the simple reader.
                        if (map.TryGetValue(id, out PropertyMapEntry entry31008) && entry31008 is PropertyInfo info31008)
                        {
                            byte spType = GetSupportedParameterType(info31008, deviceController);
                            object mste = GetPropertyValue(element);
                            info31008.Converter.PropMapEntry = entry31008;
                            AddValue(values, id, info31008.Converter.MsteToUi(mste, spType));
                        }
                        break;
                    case 60235:
                    case 60238:
                    case 60241:
                    case 60244:
                    case 60248:
                    case 60255:
                    case 60258:
                    case 60261:
                    case 60272:
                    case 60274:
                    case 60280:
                    case 60300:
                    case 60351:
                    case 60399:
                    case 60414:
                    case 60419:
                    case 60503:
                    case 60599:
                    case 60618:
                        DeserializeCertificateAutoVerification(element, values, map, id, deviceController);
                        break;
                    case 10207:
                    case 10209:
                    case 60052:
                    case 60237:
                    case 60240:
                    case 60243:
                    case 60246:
                    case 60250:
                    case 60257:
                    case 60260:
                    case 60263:
                    case 60276:
                    case 60282:
                    case 60353:
                    case 60369:
                    case 60401:
                    case 60421:
                    case 60505:
                    case 60601:
                    case 60620:
                        DeserializeHash(element, values, map, id, deviceController);
                        break;
                    case 10206:
                    case 10208:
                        DeserializeTlsVersion(element, values, map, id, deviceController);
                        break;
                    case 10201:
                    case 10204:
                        DeserializeEncryption(element, values, map, id, deviceController);
                        break;
                    case 10124:
                    case 10169:
                    case 10319:
                    case 10377:
                    case 10378:
                    case 10455:
                        DeserializeSslTls(element, values, map, id, deviceController);
                        break;
                    case 60128:
                    case 60129:
                    case 60357:
                        DeserializeProxyAccounts(element, values, map, id, encryption);
                        break;
                    case 30300:
                        AddValue(values, id, HomeMenuConverter.DesirializeMste(element, id));
                        break;
                    case 30319:
                    case 30320:
                    case 30321:
                        AddValue(values, id, FunctionKeyMapConverter.DesirializeMste(element, id));
                        break;
                    case 30303:
                    case 30304:
                    case 30305:
                    case 30306:
                    case 30307:
                    case 30308:
                    case 30309:
                    case 30310:
                    case 30316:
                    case 30317:
                    case 30318:
                    case 30323:
                    case 30324:
                        DeserializeTaskbarFlag(element, values, map, id, deviceController);
                        break;
                    case 30327:
                    case 30328:
                    case 30329:
                    case 30330:
                        DeserializeTaskbarItem(element, values, map, id, deviceController);
                        break;
                    case 60328:
                    case 60329:
                    case 60330:
                    case 60331:
                    case 60332:
                    case 60333:
                        // 60330 to 60333 are looked up under 60328 when they are in the paper size
                        // list, or under 60329 when they are in the original size list. One
                        // converter then assembles a size and its X and Y parts in values.
                        int customId = DevicePropertyList._customPaperSizeSettings.Contains(id) ? 60328 : DevicePropertyList._customOriginalSizeSettings.Contains(id) ? 60329 : id;
                        if (map.TryGetValue(customId, out PropertyMapEntry customEntry) && customEntry is PropertyInfo customInfo && customInfo.Converter is CustomPaperOriginalConverter customConverter)
                        {
                            object customValue = GetPropertyValue(element);
                            customConverter.DeserializeMste(ref values, id, customValue);
                        }
                        break;
                    case 10134:
                    case 60283:
                        DeserializePop3(element, values, map, id, deviceController);
                        break;
                    case 5405:
                    case 5406:
                        DeserializeMarginGrid(element, values, id);
                        break;
                    case 5407:
                    case 5408:
                        DeserializeOffsetGrid(element, values, id);
                        break;
                    case 60635:
                        DeserializeBackupTarget(element, values, map, id, deviceController);
                        break;
                    default:
                        DeserializeSimpleProperty(element, values, map, id, deviceController, encryption);
                        break;
                }
            }

            // A duplicate setting id is its original id followed by two more digits, e.g. 1234501
            // comes from 12345. It gets the original's value only when the file did not set the
            // duplicate itself.
            foreach (int duplicateId in DevicePropertyList._duplicateSettings)
            {
                string duplicateText = duplicateId.ToString();
                int originalId = int.Parse(duplicateText.Substring(0, duplicateText.Length - 2));
                if (values.TryGetValue(originalId, out object originalValue) && !values.ContainsKey(duplicateId))
                {
                    values.Add(duplicateId, originalValue);
                }
            }
        }

        /// <summary>
        /// Asks the device for the supported-parameter type only when the converter says its result
        /// depends on it; otherwise, or without a controller, 0 is passed to MsteToUi.
        /// </summary>
        private byte GetSupportedParameterType(PropertyInfo propertyInfo, IDeviceControllerAdapter deviceController)
        {
            if (deviceController != null && propertyInfo is CommonPropertyInfo commonInfo && commonInfo.Converter.DependsOnSpType)
            {
                return deviceController.GetSupportedParameterType(commonInfo.SupportedParametersId);
            }
            return 0;
        }

        /// <summary>
        /// Adds a converted value once. Null results are dropped, and when the id is already
        /// present the earlier value stays and a debug line names the calling method.
        /// </summary>
        private void AddValue(DeviceSettingsValues values, int id, object uiValue, string method = "Deserialize")
        {
            if (uiValue == null)
            {
                return;
            }

            if (!values.ContainsKey(id))
            {
                values.Add(id, uiValue);
                return;
            }

            Logger.LogDebug($"{method}(): Property with id = {id} already exists in main properties dictionary.");
        }

        /// <summary>
        /// Fax paper output depends on which fax ports exist. A port counts as available when the
        /// device reports non-empty firmware for it; without device info, both count as
        /// unavailable. The port flags and DevicePropValues are set on the converter object itself
        /// before MsteToUi runs.
        /// </summary>
        private void DeserializeFaxPaperOutput(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController, DeviceSettingsDeviceInfo deviceSettingsInfo)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            bool firstPortAvailable = false;
            bool secondPortAvailable = false;
            if (deviceSettingsInfo != null)
            {
                firstPortAvailable = !string.IsNullOrEmpty(deviceSettingsInfo.Device.FaxFirmware1);
                secondPortAvailable = !string.IsNullOrEmpty(deviceSettingsInfo.Device.FaxFirmware2);
            }

            var faxConverter = (FaxPaperOutputSettingsConverter)propertyInfo.Converter;
            faxConverter.SetFaxPortStatus(firstPortAvailable, secondPortAvailable);
            faxConverter.DevicePropValues = null;
            object mste = GetPropertyValue(element);
            AddValue(values, id, propertyInfo.Converter.MsteToUi(mste, spType));
        }

        /// <summary>
        /// Default reader. It reads the typed value, applies a few id-specific adjustments before
        /// conversion, converts with the map converter, and then unprotects password fields. Ids
        /// whose map entry is missing or not a PropertyInfo are ignored.
        /// </summary>
        private void DeserializeSimpleProperty(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController, Lazy<EncryptionDesHelper> encryption)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            object mste = GetPropertyValue(element);
            if (id == 5087)
            {
                // On this path only 5087 gets its map entry set on the converter before
                // conversion.
                propertyInfo.Converter.PropMapEntry = entry;
            }
            else if (id == 5651)
            {
                // Reads the first item of the one-item list that TryConvertToMste writes for 5651.
                mste = GetFirstItemValue(element);
            }
            else if (DevicePropertyList._protocolAvailableNetworkSettings.Contains(propertyInfo.Id))
            {
                // Reverse of the trimming done on write: only these three names get " network"
                // appended, so "Wired" becomes "Wired network" and other names stay as read.
                var networks = new List<string>();
                string[] networkNames = { "Wired", "Wireless", "Wi-Fi Direct" };
                foreach (string network in (IEnumerable)mste)
                {
                    networks.Add(networkNames.Contains(network) ? network + " network" : network);
                }
                mste = networks;
            }
            else if (id == 31026 && mste.Equals("On"))
            {
                // A plain On for 31026 is read as On(High) before conversion; other values pass
                // through unchanged.
                mste = "On(High)";
            }

            object uiValue = propertyInfo.Converter.MsteToUi(mste, spType);
            // A null conversion result stops here, before any password handling.
            if (uiValue == null)
            {
                return;
            }

            if (propertyInfo is CommonPropertyInfo commonInfo)
            {
                // Both password kinds are unprotected. When Unprotect gives null or an empty
                // string, the value from the converter is kept as it is.
                if (commonInfo.PasswordPropertyInfo.IsPassword)
                {
                    string password = encryption.Value.Unprotect(uiValue?.ToString());
                    if (!string.IsNullOrEmpty(password))
                    {
                        uiValue = password;
                    }
                }
                if (commonInfo.PasswordPropertyInfo.IsFilePassword)
                {
                    string password = encryption.Value.Unprotect(uiValue?.ToString());
                    if (!string.IsNullOrEmpty(password))
                    {
                        uiValue = password;
                    }
                }
            }

            AddValue(values, id, uiValue);
        }

        // The property map files a setting under DEFAULT, NETWORK, SYSTEM or ADVANCED, the
        // template under the same category's *Settings name.
        private static string GetRootElementName(DeviceSettingsUICategory category)
        {
            switch (category)
            {
                case DeviceSettingsUICategory.AdvancedSettings:
                case DeviceSettingsUICategory.ADVANCED:
                    return AdvancedSettingsRoot;
                case DeviceSettingsUICategory.SystemSettings:
                case DeviceSettingsUICategory.SYSTEM:
                    return SystemSettingsRoot;
                case DeviceSettingsUICategory.NetworkSettings:
                case DeviceSettingsUICategory.NETWORK:
                    return NetworkSettingsRoot;
                case DeviceSettingsUICategory.DefaultSettings:
                case DeviceSettingsUICategory.DEFAULT:
                    return DefaultSettingsRoot;
            }
            return null;
        }

        private static string GetFileName(DeviceSettingsUICategory category)
        {
            switch (category)
            {
                case DeviceSettingsUICategory.AdvancedSettings:
                case DeviceSettingsUICategory.ADVANCED:
                    return AdvancedSettingsFileName;
                case DeviceSettingsUICategory.SystemSettings:
                case DeviceSettingsUICategory.SYSTEM:
                    return SystemSettingsFileName;
                case DeviceSettingsUICategory.NetworkSettings:
                case DeviceSettingsUICategory.NETWORK:
                    return NetworkSettingsFileName;
                case DeviceSettingsUICategory.DefaultSettings:
                case DeviceSettingsUICategory.DEFAULT:
                    return DefaultSettingsFileName;
            }
            return null;
        }

        /// <summary>
        /// Reverse of GetRootElementName for three categories; the advanced-settings root and any
        /// other root give null. The comparison is against names without an XML namespace.
        /// </summary>
        private static DeviceSettingsUICategory? GetCategoryFromRoot(XElement root)
        {
            XName name = root.Name;
            if (name == DefaultSettingsRoot)
            {
                return DeviceSettingsUICategory.DefaultSettings;
            }
            if (name == NetworkSettingsRoot)
            {
                return DeviceSettingsUICategory.NetworkSettings;
            }
            if (name == SystemSettingsRoot)
            {
                return DeviceSettingsUICategory.SystemSettings;
            }
            return null;
        }

        /// <summary>
        /// Type written for string values. It is boolean when the converter is a boolean map with a
        /// True entry, otherwise integer when the validator's constraints mark the property as
        /// uint, otherwise string.
        /// </summary>
        private string GetMsteType(PropertyInfo propertyInfo)
        {
            AdvancedConstraints constraints = ValuesValidator.GetPropertyConstraints(propertyInfo.Id);
            bool isUnsigned = constraints != null && constraints.Type == "uint";
            if (propertyInfo.Converter is MapConverter mapConverter
                && mapConverter.Mste == MsteValueType.Boolean
                && mapConverter.Values.Any(mapValue => mapValue.MsteValue == TrueValue))
            {
                return BooleanType;
            }
            return isUnsigned ? IntegerType : StringType;
        }

        /// <summary>
        /// Writes a list Property holding the given items; an empty list writes nothing and does
        /// not create the document.
        /// </summary>
        private void AddListProperty(Lazy<XDocument> document, int propertyId, List<XElement> items)
        {
            if (items.Count == 0)
            {
                return;
            }

            document.Value.Root.Add(new XElement(PropertyElement, new XAttribute(IdAttribute, propertyId), new XAttribute(TypeAttribute, ListType), items));
        }

        /// <summary>
        /// An Item with a type and a value attribute; a null value is written as fallback.
        /// </summary>
        private static XElement CreateItem(string type, object value, string fallback)
        {
            return new XElement(ItemElement, new XAttribute(TypeAttribute, type), new XAttribute(ValueAttribute, value?.ToString() ?? fallback));
        }

        private static XElement CreateNullItem()
        {
            return new XElement(ItemElement, new XAttribute(TypeAttribute, NullType));
        }

        /// <summary>
        /// Gets the map converter of a column from the map without advanced properties. It throws
        /// if the id is missing or has another kind of converter.
        /// </summary>
        private MapConverter GetMapConverter(int propertyId)
        {
            return (MapConverter)((CommonPropertyInfo)PropertyMapManager.GetAllPropertiesMap()[propertyId]).Converter;
        }

        /// <summary>
        /// UI value of the cassette at position index in the converter's value list; a null
        /// converter or entry gives an empty string. Position is what ties list items to cassettes
        /// in the list-based grid properties.
        /// </summary>
        private static string GetCassetteUiValue(MapConverter cassetteConverter, int index)
        {
            return cassetteConverter?.Values[index]?.GetUIValue(0) ?? "";
        }

        /// <summary>
        /// Finds the row whose key column holds keyValue as a string, or appends a new row
        /// containing only that key. For example, two properties read for cassette X both end up in
        /// the single row keyed X.
        /// </summary>
        private DeviceSettingsValues GetOrAddGridRow(List<DeviceSettingsValues> rows, int keyId, string keyValue)
        {
            foreach (DeviceSettingsValues row in rows)
            {
                if (row != null && row.TryGetValue(keyId, out object value) && value as string == keyValue)
                {
                    return row;
                }
            }

            var newRow = new DeviceSettingsValues();
            newRow.Add(keyId, keyValue);
            rows.Add(newRow);
            return newRow;
        }

        /// <summary>
        /// Builds one confirmation Item. The cassette UI value is turned into its API value with
        /// the converter of column 5400 from the grid, and is written together with the
        /// confirmation text. useFullTypeName chooses between the class's full name and the legacy
        /// prefix with its short name.
        /// </summary>
        private static XElement CreateConfirmationItem(CommonPropertyGridInfo gridInfo, object cassette, object confirmationValue, bool useFullTypeName)
        {
            CommonPropertyInfo cassetteInfo = gridInfo.Properties.Find(property => property.Id == 5400);
            string cassetteApi = cassetteInfo?.Converter?.UiToApi(cassette?.ToString() ?? "");
            var confirmation = new InputPaperConfirmation
            {
                Cassette = cassetteApi ?? "",
                Paperconfirmation = confirmationValue?.ToString() ?? ""
            };
            string typeName = useFullTypeName ? confirmation.GetType().FullName : LegacyTypesNamespace + "." + confirmation.GetType().Name;
            var item = new XElement(ItemElement, new XAttribute(TypeAttribute, typeName));
            confirmation.FillXmlElement(item);
            return item;
        }

        /// <summary>
        /// Writes the input paper size grid as up to five list Properties. Sizes and measurements
        /// carry no cassette, so DeserializeInputPaperGridProperty matches them to cassettes by
        /// their position in the list. Media types carry the cassette as the key of a string pair.
        /// </summary>
        private void SerializeInputPaperGrid(Lazy<XDocument> document, List<DeviceSettingsValues> rows, CommonPropertyGridInfo gridInfo)
        {
            var sizes = new List<XElement>();
            var mediaTypes = new List<XElement>();
            var confirmations = new List<XElement>();
            var widths = new List<XElement>();
            var heights = new List<XElement>();

            foreach (DeviceSettingsValues row in rows)
            {
                if (row == null)
                {
                    continue;
                }

                // Rows are visited in list order, which becomes the order of the written items.
                if (row.TryGetValue(5401, out object size))
                {
                    sizes.Add(CreateItem(StringType, size, ""));
                }

                bool hasCassette = row.TryGetValue(5400, out object cassette);
                // A media type is written only when the row also has a cassette to use as the pair
                // key.
                if (hasCassette && row.TryGetValue(5402, out object mediaType))
                {
                    mediaTypes.Add(new XElement(ItemElement,
                        new XAttribute(TypeAttribute, PairType),
                        new XAttribute(KeyAttribute, cassette?.ToString() ?? ""),
                        new XAttribute(ValueAttribute, mediaType?.ToString() ?? "")));
                }

                // cassette is null here when the row has no 5400 value, and CreateConfirmationItem
                // then converts an empty string.
                if (row.TryGetValue(5425, out object confirmation))
                {
                    confirmations.Add(CreateConfirmationItem(gridInfo, cassette, confirmation, false));
                }

                // The cast requires the UI width to be a string.
                if (row.TryGetValue(6782, out object width))
                {
                    widths.Add(CreateItem(StringType, ConvertMeasurementToMste((string)width), "0"));
                }

                if (row.TryGetValue(6783, out object height))
                {
                    heights.Add(CreateItem(StringType, ConvertMeasurementToMste((string)height), "0"));
                }
            }

            AddListProperty(document, 5401, sizes);
            AddListProperty(document, 5402, mediaTypes);
            AddListProperty(document, 5425, confirmations);
            AddListProperty(document, 6782, widths);
            AddListProperty(document, 6783, heights);
        }

        /// <summary>
        /// Picks the unit from the UI text: a decimal point means inches, so "8.5" converts as inch
        /// and "210" as mm.
        /// </summary>
        private object ConvertMeasurementToMste(string uiValue)
        {
            string unit = uiValue.IndexOf('.') != -1 ? "inch" : "mm";
            return _measurementConverter.FromUi2Be(unit, uiValue);
        }

        /// <summary>
        /// Adds one list Property of the input paper size grid to the grid rows already in values.
        /// This lets 5401, 5402, 5425, 6782 and 6783 be read in any order into the same rows keyed
        /// by cassette.
        /// </summary>
        private void DeserializeInputPaperGridProperty(XElement element, DeviceSettingsValues values, int id)
        {
            int gridId = (int)DeviceSettingsGridId.InputPaperSize;
            // Existing rows are reused and changed in place; the list is stored back only when it
            // holds at least one row.
            List<DeviceSettingsValues> rows = values.TryGetValue(gridId, out object existing) ? (List<DeviceSettingsValues>)existing : new List<DeviceSettingsValues>();
            MapConverter cassetteConverter = GetMapConverter(5400);
            int index = 0;

            switch (id)
            {
                case 5401:
                    MapConverter sizeConverter = GetMapConverter(5401);
                    foreach (XElement item in element.Elements())
                    {
                        string size = item.Attribute(ValueAttribute)?.Value;
                        string cassette = GetCassetteUiValue(cassetteConverter, index);
                        // A size is kept only if the size converter knows it as a UI value. The
                        // index still advances, so the next item stays aligned with its cassette.
                        if (sizeConverter.Values.Any(mapValue => mapValue.UIValue == size))
                        {
                            GetOrAddGridRow(rows, 5400, cassette)[5401] = size;
                        }
                        index++;
                    }
                    break;
                case 5402:
                    MapConverter mediaTypeConverter = GetMapConverter(5402);
                    foreach (XElement item in element.Elements())
                    {
                        string cassette = item.Attribute(KeyAttribute)?.Value;
                        string mediaType = item.Attribute(ValueAttribute)?.Value;
                        // Both the cassette key and the media type must be UI values known to
                        // their converters; unmatched pairs are dropped.
                        if (cassetteConverter.Values.Any(mapValue => mapValue.UIValue == cassette) && mediaTypeConverter.Values.Any(mapValue => mapValue.UIValue == mediaType))
                        {
                            GetOrAddGridRow(rows, 5400, cassette)[5402] = mediaType;
                        }
                    }
                    break;
                case 5425:
                    foreach (XElement item in element.Elements())
                    {
                        var confirmation = (InputPaperConfirmation)GetPropertyValue(item);
                        // The confirmation names its cassette by API value, which is mapped back
                        // to the UI value; an unknown cassette lands in a row keyed by an empty
                        // string.
                        string cassette = cassetteConverter.Values.Where(mapValue => mapValue.ApiValue == confirmation.Cassette).FirstOrDefault()?.GetUIValue(0);
                        GetOrAddGridRow(rows, 5400, cassette ?? "")[5425] = confirmation.Paperconfirmation;
                    }
                    break;
                case 6782:
                case 6783:
                    foreach (XElement item in element.Elements())
                    {
                        string measurement = item.Attribute(ValueAttribute)?.Value;
                        string cassette = GetCassetteUiValue(cassetteConverter, index);
                        // Measurements are stored as read, against the cassette at the same
                        // position.
                        GetOrAddGridRow(rows, 5400, cassette)[id] = measurement;
                        index++;
                    }
                    break;
            }

            if (rows.Count != 0)
            {
                values[gridId] = rows;
            }
        }

        /// <summary>
        /// Splits the stored text on + into the list the converter expects: "A+B" gives A and B,
        /// and an empty text gives one empty entry.
        /// </summary>
        private void DeserializeCertificateAutoVerification(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            object mste = GetPropertyValue(element);
            propertyInfo.Converter.PropMapEntry = entry;
            var parts = new List<string>(mste.ToString().Split("+", StringSplitOptions.None));
            AddValue(values, id, propertyInfo.Converter.MsteToUi(parts, spType));
        }

        /// <summary>
        /// Turns the Hash flags back into names, adding SHA1 and then SHA2 for flags set exactly to
        /// On.
        /// </summary>
        private void DeserializeHash(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            var hash = (Hash)GetPropertyValue(element);
            var algorithms = new ArrayList();
            if (hash.Sha1 != null && hash.Sha1.Equals("On"))
            {
                algorithms.Add("SHA1");
            }
            if (hash.Sha2 != null && hash.Sha2.Equals("On"))
            {
                algorithms.Add("SHA2");
            }

            AddValue(values, id, propertyInfo.Converter.MsteToUi(algorithms, spType));
        }

        private void DeserializeTlsVersion(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            var version = (TSLVesrion)GetPropertyValue(element);
            // Versions missing from the device's supported list are dropped; without a controller,
            // all four are allowed.
            string[] supported = deviceController?.GetSupportedParameters(id) ?? new[] { Tls10, Tls11, Tls12, Tls13 };
            var versions = new ArrayList();
            if (version.Ssl3 != null && version.Ssl3.Equals("On") && supported.Contains(Tls10))
            {
                versions.Add(Tls10);
            }
            if (version.Tls1 != null && version.Tls1.Equals("On") && supported.Contains(Tls11))
            {
                versions.Add(Tls11);
            }
            if (version.Tls2 != null && version.Tls2.Equals("On") && supported.Contains(Tls12))
            {
                versions.Add(Tls12);
            }
            if (version.Tls3 != null && version.Tls3.Equals("On") && supported.Contains(Tls13))
            {
                versions.Add(Tls13);
            }

            AddValue(values, id, propertyInfo.Converter.MsteToUi(versions, spType));
        }

        /// <summary>
        /// Backup targets come either as a list of target objects, each contributing its
        /// TargetData, or as one object whose On flags become the names the device supports.
        /// </summary>
        private void DeserializeBackupTarget(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            object mste = GetPropertyValue(element);
            string[] supported = deviceController?.GetSupportedParameters(id) ?? new[] { BackupDeviceSettings, BackupNetworkSettings, BackupUserInformationBox, BackupCustomBox, BackupFaxBox, BackupAddressBook, BackupFaxRxData, BackupMediaCatalog, BackupJobAccountingUserAuth, BackupOtherDocuments };

            if (mste is ArrayList list)
            {
                var targets = new List<object>();
                if (list.Count > 0)
                {
                    foreach (object item in list)
                    {
                        if (item is BackupTargetData targetData)
                        {
                            targets.Add(targetData.TargetData);
                        }
                    }
                }
                AddValue(values, id, propertyInfo.Converter.MsteToUi(targets, spType));
            }
            else if (mste is BackupTargetData target)
            {
                var selected = new ArrayList();
                if (target.Device != null && target.Device.Equals("On") && supported.Contains(BackupDeviceSettings))
                {
                    selected.Add(BackupDeviceSettings);
                }
                if (target.Network != null && target.Network.Equals("On") && supported.Contains(BackupNetworkSettings))
                {
                    selected.Add(BackupNetworkSettings);
                }
                if (target.UserInformationBox != null && target.UserInformationBox.Equals("On") && supported.Contains(BackupUserInformationBox))
                {
                    selected.Add(BackupUserInformationBox);
                }
                if (target.CustomBox != null && target.CustomBox.Equals("On") && supported.Contains(BackupCustomBox))
                {
                    selected.Add(BackupCustomBox);
                }
                if (target.FaxBox != null && target.FaxBox.Equals("On") && supported.Contains(BackupFaxBox))
                {
                    selected.Add(BackupFaxBox);
                }
                if (target.AddressBook != null && target.AddressBook.Equals("On") && supported.Contains(BackupAddressBook))
                {
                    selected.Add(BackupAddressBook);
                }
                if (target.FaxRXdata != null && target.FaxRXdata.Equals("On") && supported.Contains(BackupFaxRxData))
                {
                    selected.Add(BackupFaxRxData);
                }
                if (target.MediaCatalog != null && target.MediaCatalog.Equals("On") && supported.Contains(BackupMediaCatalog))
                {
                    selected.Add(BackupMediaCatalog);
                }
                if (target.JobAccountingUserAuth != null && target.JobAccountingUserAuth.Equals("On") && supported.Contains(BackupJobAccountingUserAuth))
                {
                    selected.Add(BackupJobAccountingUserAuth);
                }
                if (target.OtherDoc != null && target.OtherDoc.Equals("On") && supported.Contains(BackupOtherDocuments))
                {
                    selected.Add(BackupOtherDocuments);
                }

                AddValue(values, id, propertyInfo.Converter.MsteToUi(selected, spType));
            }
        }

        /// <summary>
        /// Same filter as the TLS reader: On flags become protocol names, kept only when supported,
        /// in the fixed order DES, AES, AES-GCM, ARCFOUR, 3DES, CHACHA20/POLY1305.
        /// </summary>
        private void DeserializeEncryption(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            var protocol = (EncryptionProtocol)GetPropertyValue(element);
            string[] supported = deviceController?.GetSupportedParameters(id) ?? new[] { Des, Aes, AesGcm, ArcFour, TripleDes, ChaCha20Poly1305 };
            var protocols = new ArrayList();
            if (protocol.Des != null && protocol.Des.Equals("On") && supported.Contains(Des))
            {
                protocols.Add(Des);
            }
            if (protocol.Aes != null && protocol.Aes.Equals("On") && supported.Contains(Aes))
            {
                protocols.Add(Aes);
            }
            if (protocol.Aes_gcm != null && protocol.Aes_gcm.Equals("On") && supported.Contains(AesGcm))
            {
                protocols.Add(AesGcm);
            }
            if (protocol.Arc_four != null && protocol.Arc_four.Equals("On") && supported.Contains(ArcFour))
            {
                protocols.Add(ArcFour);
            }
            if (protocol._3Des != null && protocol._3Des.Equals("On") && supported.Contains(TripleDes))
            {
                protocols.Add(TripleDes);
            }
            if (protocol.Chacha20_poly1305 != null && protocol.Chacha20_poly1305.Equals("On") && supported.Contains(ChaCha20Poly1305))
            {
                protocols.Add(ChaCha20Poly1305);
            }

            AddValue(values, id, propertyInfo.Converter.MsteToUi(protocols, spType));
        }

        /// <summary>
        /// Writes the media weight grid as two lists of key and value pairs, both keyed by the 5500
        /// column; rows without that key are skipped.
        /// </summary>
        private void SerializeMediaWeightGrid(Lazy<XDocument> document, List<DeviceSettingsValues> rows)
        {
            var weights = new List<XElement>();
            var secondaryValues = new List<XElement>();
            foreach (DeviceSettingsValues row in rows)
            {
                if (row != null && row.TryGetValue(5500, out object key))
                {
                    AddMsteTupleRow(weights, (string)key, row, 5501);
                    AddMsteTupleRow(secondaryValues, (string)key, row, 5503);
                }
            }

            AddListProperty(document, 5501, weights);
            AddListProperty(document, 5503, secondaryValues);
        }

        /// <summary>
        /// Reads a list of key and value Items into grid rows, taking the first child as the key
        /// and the second as the value. Items missing either child are skipped. A pair is kept only
        /// if the key is a UI value of the key converter and the converted value is not null.
        /// </summary>
        private void DeserializeTupleGrid(XElement element, DeviceSettingsValues values, DeviceSettingsGridId gridId, int keyId, int valueId, string[] supportedParameters = null)
        {
            MapConverter keyConverter = GetMapConverter(keyId);
            MapConverter valueConverter = GetMapConverter(valueId);
            List<DeviceSettingsValues> rows = values.TryGetValue((int)gridId, out object existing) ? (List<DeviceSettingsValues>)existing : new List<DeviceSettingsValues>();

            foreach (XElement item in element.Elements())
            {
                XElement keyElement = item.Elements().FirstOrDefault();
                XElement valueElement = item.Elements().Skip(1).FirstOrDefault();
                if (keyElement == null || valueElement == null)
                {
                    continue;
                }

                string key = keyElement.Attribute(ValueAttribute)?.Value;
                string mste = valueElement.Attribute(ValueAttribute)?.Value;
                object uiValue;
                // Weights for 5501 use the media weight converter, prepared with the device's
                // supported weights, when both a value and that list exist; otherwise the value
                // column's own map converter is used.
                if (mste != null && supportedParameters != null && valueId == 5501)
                {
                    _mediaWeightConverter.GetLogicType(supportedParameters.ToList());
                    uiValue = ((ConverterInfo)_mediaWeightConverter).MsteToUi(mste, 0);
                }
                else
                {
                    uiValue = ((ConverterInfo)valueConverter).MsteToUi(mste, 0);
                }

                if (keyConverter.Values.Any(mapValue => mapValue.UIValue == key) && uiValue != null)
                {
                    GetOrAddGridRow(rows, keyId, key)[valueId] = uiValue;
                }
            }

            if (rows.Count != 0)
            {
                values[(int)gridId] = rows;
            }
        }

        /// <summary>
        /// Value of the first Item of a list element, or the element's own value; a missing type or
        /// value attribute, or an empty list, throws.
        /// </summary>
        private string GetFirstItemValue(XElement element)
        {
            if (element.Attribute(TypeAttribute).Value == ListType)
            {
                return element.Descendants(ItemElement).FirstOrDefault().Attribute(ValueAttribute).Value;
            }
            return element.Attribute(ValueAttribute).Value;
        }

        /// <summary>
        /// Only the exact texts ON and OFF are recognised, stored as On and Off; anything else
        /// leaves values unchanged.
        /// </summary>
        private void DeserializeOnOffValue(XElement element, DeviceSettingsValues values, int id)
        {
            string value = element.Attribute(ValueAttribute).Value;
            if (value == "ON")
            {
                values[id] = "On";
                return;
            }
            if (value == "OFF")
            {
                values[id] = "Off";
            }
        }

        /// <summary>
        /// Adds one key and value Item for column valueId of a media weight row, but only when the
        /// row has that column and the map knows it. For 5501 the UI value is JSON holding the
        /// current value and the list of values. The list sets the converter's logic type before
        /// converting, and the result is typed integer.
        /// </summary>
        private void AddMsteTupleRow(List<XElement> items, string key, DeviceSettingsValues row, int valueId)
        {
            if (!row.TryGetValue(valueId, out object uiValue)
                || !PropertyMapManager.GetAllPropertiesMap().TryGetValue(valueId, out PropertyMapEntry entry)
                || !(entry is CommonPropertyInfo commonInfo))
            {
                return;
            }

            string valueType = StringType;
            object mste;
            if (valueId == 5501)
            {
                try
                {
                    MediaWeightUiValueObj weight = JsonConvert.DeserializeObject<MediaWeightUiValueObj>(uiValue?.ToString());
                    _mediaWeightConverter.GetLogicType(weight.values);
                    mste = ((ConverterInfo)_mediaWeightConverter).UiToMste(weight.value);
                    valueType = IntegerType;
                }
                catch (Exception ex)
                {
                    // Bad JSON, or a failure in the weight conversion, is logged and an empty
                    // string is written in its place, typed as string.
                    Logger.LogError("MsteValuesConverter.AddMsteTupleRow cannot de-serialize JSON uiValue {0} Exception e {1}", uiValue, ex);
                    mste = "";
                }
            }
            else
            {
                mste = commonInfo.Converter.UiToMste((string)uiValue);
            }

            // Each Item is itself a list of two Items: the key typed as string, then the converted
            // value with its type.
            items.Add(new XElement(ItemElement,
                new XAttribute(TypeAttribute, ListType),
                new XElement(ItemElement, new XAttribute(TypeAttribute, StringType), new XAttribute(ValueAttribute, key)),
                new XElement(ItemElement, new XAttribute(TypeAttribute, valueType), new XAttribute(ValueAttribute, mste))));
        }

        /// <summary>
        /// Writes the external address book grid column by column. Every id found in the rows
        /// becomes one list Property whose position i holds the value of row i. Cells that are
        /// missing or not strings stay null and reach FillPropertyElement as null items. Password
        /// columns are protected instead of converted.
        /// </summary>
        private void SerializeExternalAddressBook(Lazy<XDocument> document, List<DeviceSettingsValues> rows, Lazy<EncryptionDesHelper> encryption)
        {
            var columns = new Dictionary<int, object[]>();
            Dictionary<int, PropertyMapEntry> map = PropertyMapManager.GetAllPropertiesMap();

            for (int index = 0; index < rows.Count; index++)
            {
                foreach (KeyValuePair<int, object> pair in rows[index])
                {
                    if (!(pair.Value is string text) || !map.TryGetValue(pair.Key, out PropertyMapEntry entry) || !(entry is CommonPropertyInfo commonInfo))
                    {
                        continue;
                    }

                    commonInfo.Converter.PropMapEntry = commonInfo;
                    object mste;
                    if (commonInfo.PasswordPropertyInfo.IsPassword || commonInfo.PasswordPropertyInfo.IsFilePassword)
                    {
                        mste = encryption.Value.Protect(text, false);
                    }
                    else
                    {
                        mste = commonInfo.Converter.UiToMste(text);
                    }

                    // Column arrays are sized to the row count, so every list has exactly one
                    // entry per row.
                    if (!columns.TryGetValue(pair.Key, out object[] column))
                    {
                        column = new object[rows.Count];
                        columns.Add(pair.Key, column);
                    }
                    column[index] = mste;
                }
            }

            foreach (KeyValuePair<int, object[]> column in columns)
            {
                var propertyElement = new XElement(PropertyElement, new XAttribute(IdAttribute, column.Key));
                FillPropertyElement(propertyElement, column.Value, null, column.Key);
                document.Value.Root.Add(propertyElement);
            }
        }

        /// <summary>
        /// Reads one external address book column. Each list item is converted and stored in the
        /// row at the same position. When the grid is not yet in values, one empty row per item is
        /// created; otherwise the stored rows are reused. SSL naming in the text is rewritten to
        /// TLS before conversion.
        /// </summary>
        private void DeserializeExternalAddressBook(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, int gridId, Lazy<EncryptionDesHelper> encryption)
        {
            var rows = new List<DeviceSettingsValues>();
            var items = GetPropertyValue(element) as ArrayList;

            for (int index = 0; index < items.Count; index++)
            {
                if (items[index] != null)
                {
                    string text = items[index].ToString();
                    // SSL/TLS is checked before SSL, so "SSL/TLS" becomes "TLS" rather than
                    // "TLS/TLS".
                    if (text.Contains("SSL/TLS"))
                    {
                        items[index] = text.Replace("SSL/TLS", "TLS");
                    }
                    else if (text.Contains("SSL"))
                    {
                        items[index] = text.Replace("SSL", "TLS");
                    }
                }

                if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is CommonPropertyInfo commonInfo))
                {
                    continue;
                }

                object uiValue = commonInfo.Converter.MsteToUi(items[index], 0);
                if (uiValue == null)
                {
                    continue;
                }

                // Password columns are unprotected after conversion, and here the Unprotect result
                // replaces the value even when it is empty.
                if (commonInfo.PasswordPropertyInfo.IsPassword || commonInfo.PasswordPropertyInfo.IsFilePassword)
                {
                    uiValue = encryption.Value.Unprotect(uiValue?.ToString());
                }

                // Rows are created once, on the first converted item, and sized to the item count
                // so index addresses them directly.
                if (!values.ContainsKey(gridId))
                {
                    if (rows.Count == 0)
                    {
                        for (int rowIndex = 0; rowIndex < items.Count; rowIndex++)
                        {
                            rows.Add(new DeviceSettingsValues());
                        }
                    }
                    rows[index][id] = uiValue;
                }
                else
                {
                    // Another column already built the grid, so this column is written into the
                    // same rows.
                    rows = (List<DeviceSettingsValues>)values[gridId];
                    rows[index][id] = uiValue;
                }
            }

            values[gridId] = rows;
        }

        /// <summary>
        /// Writes structured grid rows as one list of Items of the given type name. For each column
        /// path with a string value, the dotted path is split and handed to AddPathElement. The
        /// converted value is set as the value attribute of the element it returns. Rows that
        /// produce no child elements are left out.
        /// </summary>
        private void SerializeStructuredGrid(Lazy<XDocument> document, int propertyId, List<DeviceSettingsValues> rows, Dictionary<int, string> paths, string typeName)
        {
            Dictionary<int, PropertyMapEntry> map = PropertyMapManager.GetAllPropertiesMap();
            var items = new List<XElement>();
            foreach (DeviceSettingsValues row in rows)
            {
                if (row == null)
                {
                    continue;
                }

                var item = new XElement(ItemElement, new XAttribute(TypeAttribute, typeName));
                foreach (KeyValuePair<int, string> path in paths)
                {
                    if (row.TryGetValue(path.Key, out object value) && value is string text
                        && map.TryGetValue(path.Key, out PropertyMapEntry entry) && entry is CommonPropertyInfo commonInfo)
                    {
                        XElement target = XmlElementExtensions.AddPathElement(item, path.Value.Split('.', StringSplitOptions.None), null);
                        object mste = commonInfo.Converter.UiToMste(text);
                        target.SetAttributeValue(ValueAttribute, mste);
                    }
                }

                if (item.HasElements)
                {
                    items.Add(item);
                }
            }

            AddListProperty(document, propertyId, items);
        }

        /// <summary>
        /// Reads structured Items back into rows. Every leaf element with a non-blank value is
        /// mapped to a column id by its path and converted. The path is the leaf's name, prefixed
        /// with its parent's name when the leaf is nested, so at most two levels are recognised;
        /// AddPaper inside EventReportItems gives EventReportItems.AddPaper. Items with no known
        /// values add no row, and an empty result leaves values unchanged.
        /// </summary>
        private void DeserializeStructuredGrid(XElement element, DeviceSettingsValues values, DeviceSettingsGridId gridId, Dictionary<string, int> pathIds)
        {
            Dictionary<int, PropertyMapEntry> map = PropertyMapManager.GetAllPropertiesMap();
            var rows = new List<DeviceSettingsValues>();
            foreach (XElement item in element.Elements())
            {
                var row = new DeviceSettingsValues();
                foreach (XElement leaf in item.Descendants().Where(descendant => !descendant.HasElements))
                {
                    string value = leaf.Attribute(ValueAttribute)?.Value;
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }

                    string path = leaf.Name.LocalName;
                    if (leaf.Parent != item)
                    {
                        path = string.Format("{0}.{1}", leaf.Parent.Name.LocalName, path);
                    }

                    if (pathIds.TryGetValue(path, out int propertyId)
                        && map.TryGetValue(propertyId, out PropertyMapEntry entry) && entry is CommonPropertyInfo commonInfo)
                    {
                        object uiValue = commonInfo.Converter.MsteToUi(value, 0);
                        if (uiValue != null)
                        {
                            row[propertyId] = uiValue;
                        }
                    }
                }

                if (row.Count > 0)
                {
                    rows.Add(row);
                }
            }

            if (rows.Count > 0)
            {
                values[(int)gridId] = rows;
            }
        }

        /// <summary>
        /// Applies the same SSL to TLS rewrite as the external address book reader to the whole
        /// value text; the debug line on a duplicate uses its own method name.
        /// </summary>
        private void DeserializeSslTls(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            object mste = GetPropertyValue(element);
            string text = mste.ToString();
            if (text.Contains("SSL/TLS"))
            {
                mste = text.Replace("SSL/TLS", "TLS");
            }
            else if (text.Contains("SSL"))
            {
                mste = text.Replace("SSL", "TLS");
            }

            AddValue(values, id, propertyInfo.Converter.MsteToUi(mste, spType), "DeserializeSSLTLS");
        }

        /// <summary>
        /// Proxy accounts are read back as three-entry lists of user name, password and service
        /// type, matching what TryConvertToMste writes. A password that unprotects to an empty
        /// string is kept in its stored form. A non-list value gives an empty account list, which
        /// is still converted.
        /// </summary>
        private void DeserializeProxyAccounts(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, Lazy<EncryptionDesHelper> encryption)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            object mste = GetPropertyValue(element);
            var accounts = new List<List<string>>();
            if (mste is ArrayList list)
            {
                foreach (ProxyAccount account in list)
                {
                    string password = encryption.Value.Unprotect(account.Password);
                    accounts.Add(new List<string> { account.UserName, password.Length > 0 ? password : account.Password, account.ServiceType });
                }
            }

            AddValue(values, id, propertyInfo.Converter.MsteToUi(accounts, 0));
        }

        /// <summary>
        /// A taskbar flag is On when the stored list contains the standard value paired with this
        /// id in _customTaskbarValuesStandard, and Off otherwise. A value that is not a list is
        /// converted as read.
        /// </summary>
        private void DeserializeTaskbarFlag(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            object mste = GetPropertyValue(element);
            // The loop sets Off after every non-matching pair and stops at the match, so the final
            // value depends only on whether this id's pair matched.
            if (mste is ArrayList list)
            {
                foreach (KeyValuePair<int, string> pair in DevicePropertyList._customTaskbarValuesStandard)
                {
                    if (list.Contains(pair.Value) && id == pair.Key)
                    {
                        mste = "On";
                        break;
                    }
                    mste = "Off";
                }
            }

            AddValue(values, id, propertyInfo.Converter.MsteToUi(mste, spType));
        }

        /// <summary>
        /// A four-entry list is the taskbar written from comma-separated text, and the entry at
        /// this id's position in _customizePanelTaskbarSettingsNew is taken; other shapes are
        /// converted as read.
        /// </summary>
        private void DeserializeTaskbarItem(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (!map.TryGetValue(id, out PropertyMapEntry entry) || !(entry is PropertyInfo propertyInfo))
            {
                return;
            }

            byte spType = GetSupportedParameterType(propertyInfo, deviceController);
            object mste = GetPropertyValue(element);
            if (mste is ArrayList list && list.Count == 4)
            {
                mste = list[DevicePropertyList._customizePanelTaskbarSettingsNew.ToList().IndexOf(id)];
            }

            AddValue(values, id, propertyInfo.Converter.MsteToUi(mste, spType));
        }

        /// <summary>
        /// Reads 10134 or 60283. When the id has its own PropertyInfo it is converted normally.
        /// Otherwise the value is converted with the POP3 converter of 10134 and merged into the
        /// 10134 entry.
        /// </summary>
        private void DeserializePop3(XElement element, DeviceSettingsValues values, Dictionary<int, PropertyMapEntry> map, int id, IDeviceControllerAdapter deviceController)
        {
            if (map.TryGetValue(id, out PropertyMapEntry entry) && entry is PropertyInfo propertyInfo)
            {
                byte spType = GetSupportedParameterType(propertyInfo, deviceController);
                object mste = GetPropertyValue(element);
                AddValue(values, id, propertyInfo.Converter.MsteToUi(mste, spType));
                return;
            }

            map.TryGetValue(10134, out PropertyMapEntry pop3Entry);
            values.TryGetValue(10134, out object existingValue);
            if (pop3Entry is PropertyInfo pop3Info && pop3Info.Converter is POP3Converter pop3Converter)
            {
                byte spType = GetSupportedParameterType(pop3Info, deviceController);
                object mste = GetPropertyValue(element);
                object uiValue = pop3Info.Converter.MsteToUi(mste, spType);
                if (uiValue == null)
                {
                    return;
                }

                // The first value for 10134 is stored as converted.
                if (!values.ContainsKey(10134))
                {
                    values.Add(10134, uiValue);
                    return;
                }

                // Both values are turned back into MSTE form and combined by the POP3 converter;
                // when CombineMste returns null, the new UI value is stored instead.
                object newMste = pop3Info.Converter.UiToMste(uiValue);
                object existingMste = pop3Info.Converter.UiToMste(existingValue);
                if (newMste != null && existingValue != null)
                {
                    values[10134] = pop3Converter.CombineMste(existingMste, newMste) ?? uiValue;
                }
            }
        }

        /// <summary>
        /// Parses XML text into an element, returning null instead of throwing XmlException.
        /// </summary>
        private XElement TryParseElement(string xml)
        {
            try
            {
                return XElement.Parse(xml);
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// Moves values held under converted protocol ids back onto their original id, which is the
        /// converted id without its last two digits, e.g. 1012345 goes to 10123. The original's
        /// value is overwritten, the converted key is removed, and the same dictionary is returned.
        /// </summary>
        private DeviceSettingsValues NormalizeConvertedProtocols(DeviceSettingsValues values)
        {
            var convertedKeys = new List<int>();
            // Matches are copied into a list first so the dictionary can be changed while they are
            // walked.
            List<KeyValuePair<int, object>> converted = values
                .Where(pair => DevicePropertyList._convertedProtocolSettings.Contains(pair.Key))
                .ToList();

            foreach (KeyValuePair<int, object> pair in converted)
            {
                string keyText = pair.Key.ToString();
                int originalId = int.Parse(keyText.Substring(0, keyText.Length - 2));
                values.TryGetValue(pair.Key, out object value);
                values[originalId] = value;
                convertedKeys.Add(pair.Key);
            }

            foreach (int key in convertedKeys)
            {
                values.Remove(key);
            }

            return values;
        }

        /// <summary>
        /// Writes the two margin columns as lists with one Item per row. A missing value becomes a
        /// null Item so later rows keep their position. A list is written only if at least one row
        /// had that column.
        /// </summary>
        private void SerializeMarginGrid(Lazy<XDocument> document, List<DeviceSettingsValues> rows)
        {
            var firstMargins = new List<XElement>();
            var secondMargins = new List<XElement>();
            bool hasFirstMargin = false;
            bool hasSecondMargin = false;

            foreach (DeviceSettingsValues row in rows)
            {
                if (row == null)
                {
                    continue;
                }

                if (row.TryGetValue(5405, out object firstMargin))
                {
                    hasFirstMargin = true;
                    firstMargins.Add(CreateItem(IntegerType, firstMargin, ""));
                }
                else
                {
                    firstMargins.Add(CreateNullItem());
                }

                if (row.TryGetValue(5406, out object secondMargin))
                {
                    hasSecondMargin = true;
                    secondMargins.Add(CreateItem(IntegerType, secondMargin, ""));
                }
                else
                {
                    secondMargins.Add(CreateNullItem());
                }
            }

            if (hasFirstMargin)
            {
                AddListProperty(document, 5405, firstMargins);
            }
            if (hasSecondMargin)
            {
                AddListProperty(document, 5406, secondMargins);
            }
        }

        /// <summary>
        /// Reads a margin list back by position: item i goes to the row of the i-th cassette in the
        /// 5400 converter. Null Items have no value attribute and are skipped, but they still
        /// advance the position. Values must be integers, or int.Parse throws.
        /// </summary>
        private void DeserializeMarginGrid(XElement element, DeviceSettingsValues values, int id)
        {
            int gridId = (int)DeviceSettingsGridId.InputPaperMargin;
            List<DeviceSettingsValues> rows = values.TryGetValue(gridId, out object existing) ? (List<DeviceSettingsValues>)existing : new List<DeviceSettingsValues>();
            MapConverter cassetteConverter = GetMapConverter(5400);
            int index = 0;

            if (id == 5405 || id == 5406)
            {
                foreach (XElement item in element.Elements())
                {
                    string value = item.Attribute(ValueAttribute)?.Value;
                    if (value != null)
                    {
                        string cassette = GetCassetteUiValue(cassetteConverter, index);
                        GetOrAddGridRow(rows, 5400, cassette)[id] = int.Parse(value);
                    }
                    index++;
                }
            }

            if (rows.Count != 0)
            {
                values[gridId] = rows;
            }
        }

        /// <summary>
        /// Same positional scheme as the margin grid, for the two output adjustment columns.
        /// </summary>
        private void SerializeOffsetGrid(Lazy<XDocument> document, List<DeviceSettingsValues> rows)
        {
            var firstOffsets = new List<XElement>();
            var secondOffsets = new List<XElement>();
            bool hasFirstOffset = false;
            bool hasSecondOffset = false;

            foreach (DeviceSettingsValues row in rows)
            {
                if (row == null)
                {
                    continue;
                }

                if (row.TryGetValue(5407, out object firstOffset))
                {
                    hasFirstOffset = true;
                    firstOffsets.Add(CreateItem(IntegerType, firstOffset, ""));
                }
                else
                {
                    firstOffsets.Add(CreateNullItem());
                }

                if (row.TryGetValue(5408, out object secondOffset))
                {
                    hasSecondOffset = true;
                    secondOffsets.Add(CreateItem(IntegerType, secondOffset, ""));
                }
                else
                {
                    secondOffsets.Add(CreateNullItem());
                }
            }

            if (hasFirstOffset)
            {
                AddListProperty(document, 5407, firstOffsets);
            }
            if (hasSecondOffset)
            {
                AddListProperty(document, 5408, secondOffsets);
            }
        }

        /// <summary>
        /// Like DeserializeMarginGrid, but rows are keyed by the tray converter of column 6125
        /// instead of the cassette converter.
        /// </summary>
        private void DeserializeOffsetGrid(XElement element, DeviceSettingsValues values, int id)
        {
            int gridId = (int)DeviceSettingsGridId.OutputPaperAdjustment;
            List<DeviceSettingsValues> rows = values.TryGetValue(gridId, out object existing) ? (List<DeviceSettingsValues>)existing : new List<DeviceSettingsValues>();
            MapConverter trayConverter = GetMapConverter(6125);
            int index = 0;

            if (id == 5407 || id == 5408)
            {
                foreach (XElement item in element.Elements())
                {
                    string value = item.Attribute(ValueAttribute)?.Value;
                    if (value != null)
                    {
                        string tray = GetCassetteUiValue(trayConverter, index);
                        GetOrAddGridRow(rows, 6125, tray)[id] = int.Parse(value);
                    }
                    index++;
                }
            }

            if (rows.Count != 0)
            {
                values[gridId] = rows;
            }
        }

        /// <summary>
        /// Writes the input paper setting grid. The grid converter, given option types from the
        /// device id, turns the rows into InputPaperSetting objects written as one list under
        /// 60584. Rows with both a cassette and a confirmation also produce a 5425 confirmation
        /// list typed with the full class name. Nothing is written for a null or empty row list.
        /// </summary>
        private void SerializeInputPaperSettings(Lazy<XDocument> document, List<DeviceSettingsValues> rows, CommonPropertyGridInfo gridInfo, string deviceId)
        {
            if (rows == null || !rows.Any())
            {
                return;
            }

            _inputPaperGridConverter.SetOptionTypes(deviceId);
            List<InputPaperSetting> settings = _inputPaperGridConverter.SetInputPaperSettingForMste(rows);
            if (settings != null && settings.Any())
            {
                var settingItems = new List<XElement>();
                foreach (InputPaperSetting setting in settings)
                {
                    var item = new XElement(ItemElement);
                    // Each setting is written through FillPropertyElement under id 60584 as a
                    // controller object, so FillXmlElement fills its contents.
                    FillPropertyElement(item, setting, null, 60584);
                    settingItems.Add(item);
                }
                AddListProperty(document, 60584, settingItems);
            }

            var confirmations = new List<XElement>();
            foreach (DeviceSettingsValues row in rows)
            {
                if (row != null && row.TryGetValue(5400, out object cassette) && row.TryGetValue(5425, out object confirmation))
                {
                    confirmations.Add(CreateConfirmationItem(gridInfo, cassette, confirmation, true));
                }
            }

            if (confirmations.Any())
            {
                AddListProperty(document, 5425, confirmations);
            }
        }

        /// <summary>
        /// Fills the InputPaperSetting grid from one of two sources. For 5425 it uses the
        /// confirmations, mapped from cassette API values to UI values as in the size grid; for
        /// 60584 it uses the setting objects, one row per CassetteType. Existing rows are reused,
        /// so both properties land in the same rows.
        /// </summary>
        private void DeserializeInputPaperSettings(XElement element, DeviceSettingsValues values, int id, IDeviceControllerAdapter deviceController)
        {
            int gridId = (int)DeviceSettingsGridId.InputPaperSetting;
            List<DeviceSettingsValues> rows = values.TryGetValue(gridId, out object existing) ? (List<DeviceSettingsValues>)existing : new List<DeviceSettingsValues>();
            MapConverter cassetteConverter = GetMapConverter(5400);

            if (id == 5425)
            {
                foreach (XElement item in element.Elements())
                {
                    var confirmation = (InputPaperConfirmation)GetPropertyValue(item);
                    string cassette = cassetteConverter.Values.Where(mapValue => mapValue.ApiValue == confirmation.Cassette).FirstOrDefault()?.GetUIValue(0);
                    GetOrAddGridRow(rows, 5400, cassette ?? "")[5425] = confirmation.Paperconfirmation;
                }
            }
            else if (id == 60584)
            {
                foreach (XElement item in element.Elements())
                {
                    if (!(GetPropertyValue(item) is InputPaperSetting setting))
                    {
                        continue;
                    }

                    // The row is keyed by CassetteType as stored, without a converter lookup, and
                    // empty fields below leave the row's existing columns untouched.
                    DeviceSettingsValues row = GetOrAddGridRow(rows, 5400, setting.CassetteType);
                    if (!string.IsNullOrEmpty(setting.MediaSize))
                    {
                        // Option types are refreshed from the device before each size conversion;
                        // without a controller they are null.
                        _inputPaperGridConverter.OptionTypes = deviceController?.GetSupportedParameters(60584);
                        row[5401] = _inputPaperGridConverter.ConvertMediaSize(setting.MediaSize, true);
                    }
                    if (!string.IsNullOrEmpty(setting.MediaType))
                    {
                        row[5402] = setting.MediaType;
                    }
                    if (!string.IsNullOrEmpty(setting.SizeX))
                    {
                        row[6782] = setting.SizeX;
                    }
                    if (!string.IsNullOrEmpty(setting.SizeY))
                    {
                        row[6783] = setting.SizeY;
                    }
                }
            }

            if (rows.Count != 0)
            {
                values[gridId] = rows;
            }
        }
    }
}
