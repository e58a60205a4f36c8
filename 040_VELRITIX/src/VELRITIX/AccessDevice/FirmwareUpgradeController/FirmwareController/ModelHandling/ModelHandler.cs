using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling
{
    /// <summary>
    /// The firmware upgrade model table: Conf/firmware-upgrade-model.xml beside the program, as the
    /// other device controllers keep theirs. It holds the models (&lt;model name codename
    /// wisecore4 sirius-libra soap-upgrade skip-model-check elatec/&gt;), the firmware codenames
    /// (&lt;firmware key models type category comp-logic codename reset-version optional/&gt;, models
    /// separated by ';'), the version keywords of firmware descriptor files with their category, the
    /// KM firmware info (detail) types and the MIB object names with their OIDs. Without the file
    /// nothing is known: no firmware is recognised and no model has any capability.
    /// </summary>
    public class ModelHandler
    {
        private const string HandlerFileName = "firmware-upgrade-model.xml";

        private static readonly Lazy<ModelHandler> instance = new Lazy<ModelHandler>(() => new ModelHandler());

        private readonly Dictionary<string, XElement> models = new Dictionary<string, XElement>();

        private readonly List<FirmwareItem> firmwares = new List<FirmwareItem>();

        private readonly List<KeyValuePair<string, string>> keywords = new List<KeyValuePair<string, string>>();

        private ModelHandler()
        {
            OidsDictionary = new Dictionary<string, string>();
            KmFirmwareInfoTypes = new Dictionary<string, string>();
            KmFirmwareInfoDetailTypes = new Dictionary<string, string>();

            var path = Path.Combine(AppContext.BaseDirectory, "Conf", HandlerFileName);
            if (!File.Exists(path))
            {
                IoC.Instance().Get<ILogger<ModelHandler>>()?.LogWarning("Firmware upgrade models file '{0}' not found", path);
                return;
            }

            var root = XDocument.Load(path).Root;
            foreach (var model in Children(root, "model-list", "model"))
            {
                var name = model.Attribute("name")?.Value;
                if (name != null)
                {
                    models[name] = model;
                }
            }

            foreach (var firmware in Children(root, "firmware-list", "firmware"))
            {
                firmwares.Add(new FirmwareItem(
                    firmware.Attribute("key")?.Value,
                    (firmware.Attribute("models")?.Value ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries),
                    firmware.Attribute("type")?.Value,
                    firmware.Attribute("category")?.Value,
                    firmware.Attribute("comp-logic")?.Value,
                    firmware.Attribute("codename")?.Value,
                    firmware.Attribute("reset-version")?.Value,
                    firmware.Attribute("optional")?.Value));
            }

            foreach (var keyword in Children(root, "keyword-list", "keyword"))
            {
                keywords.Add(new KeyValuePair<string, string>(keyword.Attribute("name")?.Value, keyword.Attribute("category")?.Value));
            }

            Fill(KmFirmwareInfoTypes, Children(root, "km-firmware-info-types", "type"), "value");
            Fill(KmFirmwareInfoDetailTypes, Children(root, "km-firmware-info-detail-types", "type"), "value");
            Fill(OidsDictionary, Children(root, "oid-list", "oid"), "oid");
        }

        /// <summary>
        /// Built on first use; later calls share it.
        /// </summary>
        public static ModelHandler Instance => instance.Value;

        /// <summary>
        /// MIB object name to OID, without instance suffix.
        /// </summary>
        public Dictionary<string, string> OidsDictionary { get; }

        /// <summary>
        /// Firmware category to the entry name read from the KM firmware info table; an empty value
        /// means the category is only looked for in the whole table.
        /// </summary>
        public Dictionary<string, string> KmFirmwareInfoTypes { get; }

        /// <summary>
        /// As KmFirmwareInfoTypes, for the KM firmware info details table.
        /// </summary>
        public Dictionary<string, string> KmFirmwareInfoDetailTypes { get; }

        /// <summary>
        /// The version keywords of firmware descriptor files, in the table's order.
        /// </summary>
        public IEnumerable<string> Keywords => keywords.Select(k => k.Key);

        /// <summary>
        /// The firmware category a version keyword stands for, or null for an unknown keyword.
        /// </summary>
        public string GetCategoryByKeyword(string keyword)
        {
            return keywords.FirstOrDefault(k => k.Key == keyword).Value;
        }

        public FirmwareItem GetFirmwareByKey(string key)
        {
            return GetFirmwareByKey(key, false);
        }

        /// <summary>
        /// The firmware whose codename key equals key (ignoring case when asked), or null.
        /// </summary>
        public FirmwareItem GetFirmwareByKey(string key, bool ignoreCase)
        {
            if (key == null)
            {
                return null;
            }

            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return firmwares.FirstOrDefault(f => string.Equals(f.Key, key, comparison));
        }

        /// <summary>
        /// True when the firmware descriptor text names the key of a firmware of that codename.
        /// </summary>
        public bool IsFirmwareForCodename(string firmwareText, string codename)
        {
            return firmwareText != null && firmwares.Any(f => f.Codename == codename && !string.IsNullOrEmpty(f.Key) && firmwareText.Contains(f.Key));
        }

        public bool IsModelMatchCodename(string modelName, string codename)
        {
            return Attribute(modelName, "codename") == codename;
        }

        public bool DoesModelSupportUpgradeBySoap(string modelName)
        {
            return Flag(modelName, "soap-upgrade");
        }

        public bool IsDeviceSiriusLibra(string modelName)
        {
            return Flag(modelName, "sirius-libra");
        }

        public bool IsDeviceWisecore4(string modelName)
        {
            return Flag(modelName, "wisecore4");
        }

        public bool IsDeviceSkipModelCheck(string modelName)
        {
            return Flag(modelName, "skip-model-check");
        }

        public bool IsDeviceSupportsElatec(string modelName)
        {
            return Flag(modelName, "elatec");
        }

        private string Attribute(string modelName, string attribute)
        {
            return modelName != null && models.TryGetValue(modelName, out var model) ? model.Attribute(attribute)?.Value : null;
        }

        private bool Flag(string modelName, string attribute)
        {
            return bool.TryParse(Attribute(modelName, attribute), out var value) && value;
        }

        private static IEnumerable<XElement> Children(XElement root, string list, string item)
        {
            return root?.Element(list)?.Elements(item) ?? Enumerable.Empty<XElement>();
        }

        private static void Fill(Dictionary<string, string> map, IEnumerable<XElement> items, string valueAttribute)
        {
            foreach (var item in items)
            {
                var name = item.Attribute("name")?.Value;
                if (name != null)
                {
                    map[name] = item.Attribute(valueAttribute)?.Value ?? "";
                }
            }
        }
    }
}
