using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using OBROVIK.Main.Bootstrapper.Types;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.FeatureSupport;

namespace OBROVIK.Main.Bootstrapper
{
    /// <summary>
    /// The settings file of the program (<see cref="FileName"/> beside the program): the
    /// processes with their ports, the database, the feature set, the branding and the
    /// capabilities. Each instance reads the file when it is created.
    /// </summary>
    public class Configuration
    {
        public const string FileName = "obrovik.settings.json";

        private static readonly object FileLock = new object();

        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore
        };

        private readonly ObrovikSettings _settings;

        public Configuration()
            : this(GetDefaultFilePath())
        {
        }

        public Configuration(string filePath)
        {
            FilePath = filePath;
            _settings = Read(filePath);
        }

        /// <summary>
        /// The file this configuration was read from.
        /// </summary>
        public string FilePath { get; }

        public bool DisableWindowsAuthentication => _settings.DisableWindowsAuthentication;

        public bool DisableSmartDiscovery => _settings.DisableSmartDiscovery;

        /// <summary>
        /// The settings file of the current directory when there is one, else the one beside the
        /// program.
        /// </summary>
        public static string GetDefaultFilePath()
        {
            var inCurrentDirectory = Path.Combine(Directory.GetCurrentDirectory(), FileName);
            return File.Exists(inCurrentDirectory) ? inCurrentDirectory : Path.Combine(AppContext.BaseDirectory, FileName);
        }

        /// <summary>
        /// The settings of a process, or null when the file does not define it.
        /// </summary>
        public ProcessSettings GetProcess(string procId)
        {
            if (procId == null || !_settings.Processes.TryGetValue(procId, out var process) || process == null)
            {
                return null;
            }

            process.ProcessId = procId;
            return process;
        }

        public IEnumerable<ProcessSettings> GetProcesses()
        {
            return _settings.Processes.Keys.Select(GetProcess).Where(p => p != null).ToList();
        }

        public string GetDescription(string procId)
        {
            var process = GetProcess(procId);
            return string.IsNullOrWhiteSpace(process?.Description) ? procId : process.Description;
        }

        public int GetPort(string procId)
        {
            return GetProcess(procId)?.Port ?? 0;
        }

        public int GetPortHttps(string procId)
        {
            return GetProcess(procId)?.PortHttps ?? 0;
        }

        public string GetHost(string procId)
        {
            return GetProcess(procId)?.Host;
        }

        public string GetWwwRoot(string procId)
        {
            var wwwRoot = GetProcess(procId)?.WwwRoot;
            return string.IsNullOrWhiteSpace(wwwRoot) ? "wwwroot" : wwwRoot;
        }

        /// <summary>
        /// A copy of the database settings, so changing it changes nothing until
        /// <see cref="UpdateDatabaseConfig"/> stores it.
        /// </summary>
        public DatabaseSettings GetDatabaseConfig()
        {
            var database = _settings.Database ?? new DatabaseSettings();
            return new DatabaseSettings
            {
                DatabaseType = database.DatabaseType,
                DatabaseName = database.DatabaseName,
                Server = database.Server,
                PortNumber = database.PortNumber,
                UserID = database.UserID,
                Password = database.Password
            };
        }

        /// <summary>
        /// Stores the database settings in the settings file.
        /// </summary>
        public void UpdateDatabaseConfig(DatabaseSettings databaseSettings)
        {
            if (databaseSettings == null)
            {
                throw new ArgumentNullException(nameof(databaseSettings));
            }

            lock (FileLock)
            {
                var root = File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();
                root["database"] = JObject.FromObject(databaseSettings, JsonSerializer.Create(SerializerSettings));
                File.WriteAllText(FilePath, root.ToString(Formatting.Indented));
            }

            _settings.Database = databaseSettings;
        }

        public CapabilityConfiguration GetCapabilities()
        {
            var capabilities = new CapabilityConfiguration();

            foreach (var entry in _settings.Capabilities ?? new CapabilityConfiguration())
            {
                capabilities[entry.Key] = entry.Value;
            }

            return capabilities;
        }

        /// <summary>
        /// The feature set named in the file; Standard when it names none or an unknown one.
        /// </summary>
        public FeatureSet GetFeatureSet()
        {
            return Enum.TryParse(_settings.FeatureSet, true, out FeatureSet featureSet) && Enum.IsDefined(typeof(FeatureSet), featureSet)
                ? featureSet
                : FeatureSet.Standard;
        }

        /// <summary>
        /// The brand named in the file; the first brand when it names none or an unknown one.
        /// </summary>
        public Brand GetBranding()
        {
            return Enum.TryParse(_settings.Branding, true, out Brand brand) && Enum.IsDefined(typeof(Brand), brand)
                ? brand
                : default;
        }

        public NameValueCollection GetQuartzSettings()
        {
            var properties = new NameValueCollection();

            foreach (var entry in _settings.Quartz ?? new Dictionary<string, string>())
            {
                properties[entry.Key] = entry.Value;
            }

            return properties;
        }

        public string GetDORDALIXUrlPattern()
        {
            return _settings.DORDALIXUrlPattern;
        }

        public int GetLDACustomPort()
        {
            return _settings.LDACustomPort;
        }

        public IEnumerable<AdLdapSettings> GetAdLdapSettings()
        {
            return (_settings.AdLdap ?? new List<AdLdapSettings>()).ToList();
        }

        public AdGroupsSettings GetAdGroupsSettings()
        {
            return _settings.AdGroups ?? new AdGroupsSettings();
        }

        /// <summary>
        /// Seconds between two database connection checks, at least one.
        /// </summary>
        public int GetDatabasePollingSeconds()
        {
            return Math.Max(1, _settings.DatabasePollingSeconds);
        }

        private static ObrovikSettings Read(string filePath)
        {
            lock (FileLock)
            {
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException($"The settings file {filePath} does not exist.", filePath);
                }

                var settings = JsonConvert.DeserializeObject<ObrovikSettings>(File.ReadAllText(filePath), SerializerSettings) ?? new ObrovikSettings();
                settings.Processes = new Dictionary<string, ProcessSettings>(settings.Processes ?? new Dictionary<string, ProcessSettings>(), StringComparer.Ordinal);
                return settings;
            }
        }
    }
}
