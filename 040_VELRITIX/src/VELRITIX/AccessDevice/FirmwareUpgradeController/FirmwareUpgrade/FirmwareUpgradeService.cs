using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade
{
    /// <summary>
    /// The device side of a firmware upgrade: reads the devices' connection settings from the
    /// device service, reads and compares their firmware versions and runs the upgrade through the
    /// firmware controller. Firmware categories are the ':'-separated names of Firmware.Category
    /// (System, Engine, Fax...), and versions are joined the same way, in the same order.
    /// </summary>
    public class FirmwareUpgradeService : IFirmwareUpgradeService
    {
        private readonly Lazy<ILogger<FirmwareUpgradeService>> _log = IoC.Instance().GetLazy<ILogger<FirmwareUpgradeService>>();

        /// <summary>
        /// The device properties a FirmwareUpgradeModel is built from.
        /// </summary>
        private static readonly DevicePropertiesEnum[] ModelProperties =
        {
            DevicePropertiesEnum.Description, DevicePropertiesEnum.IpAddress, DevicePropertiesEnum.ModelName,
            DevicePropertiesEnum.SerialNumber, DevicePropertiesEnum.BrandName, DevicePropertiesEnum.TcpIpPort,
            DevicePropertiesEnum.SnmpTimeout, DevicePropertiesEnum.SnmpRetries, DevicePropertiesEnum.UseSnmpV12,
            DevicePropertiesEnum.IsUseSSL, DevicePropertiesEnum.LoginType, DevicePropertiesEnum.ReadCommunity,
            DevicePropertiesEnum.WriteCommunity, DevicePropertiesEnum.UserName, DevicePropertiesEnum.Password,
            DevicePropertiesEnum.SnmpV3UserName, DevicePropertiesEnum.SnmpV3Password, DevicePropertiesEnum.SnmpV3PrivacyPassword,
            DevicePropertiesEnum.SnmpV3Authentication, DevicePropertiesEnum.SnmpV3AuthenticationMethod,
            DevicePropertiesEnum.SnmpV3IsEncryption, DevicePropertiesEnum.SnmpV3EncryptionType,
            DevicePropertiesEnum.CommandCenterPassword
        };

        /// <summary>
        /// Where each firmware category is kept among a device's stored firmware versions. Optional
        /// Language is picked by the firmware's Optional flag (see StoredVersion).
        /// </summary>
        private static readonly Dictionary<string, Func<DeviceFirmware, string>> StoredVersions = new Dictionary<string, Func<DeviceFirmware, string>>
        {
            { "System", f => f.SystemFirmware },
            { "Engine", f => f.EngineFirmware },
            { "Fax", f => f.FaxSystemFirmware },
            { "Scanner", f => f.ScannerFirmware },
            { "Panel", f => f.PanelFirmware },
            { "Motor", f => f.MotorFirmware },
            { "HighVolt", f => f.HighVoltFirmware },
            { "Mailbox", f => f.Mailbox3000Firmware },
            { "Finisher 1000", f => f.Finisher1000Firmware },
            { "Finisher 3000 Main", f => f.Finisher3000MainframeFirmware },
            { "Sleep CPU", f => f.SleepFirmware },
            { "Dictionary", f => f.PanelDictionaryFirmware },
            { "Feeder 500", f => f.Feeder500Firmware },
            { "Finisher 3000 Middle", f => f.Finisher3000MiddleFirmware },
            { "Browser", f => f.BrowserFirmware },
            { "Document Processor", f => f.DocumentProcessorFirmware },
            { "Feeder 500 ex", f => f.Feeder500ExFirmware },
            { "Optional Cassette 2", f => f.OptionalCassette2Firmware },
            { "Optional Cassette 3", f => f.OptionalCassette3Firmware },
            { "Optional Cassette 4", f => f.OptionalCassette4Firmware },
            { "Solution", f => f.SolutionFirmware },
            { "Sub Panel", f => f.SubPanelFirmware },
            { "OCR", f => f.OCRFirmware },
            { "ECM", f => f.ECMFirmware },
            { "Inner Finisher 300", f => f.Finisher300InnerFirmware },
            { "Common Paper Feeder", f => f.FeederCommonFirmware },
            { "Finisher 1000/3000 Main", f => f.Finisher10003000MainFirmware },
            { "Product Line Platform", f => f.ProductLinePlatform },
            { "Extension Service Platform", f => f.ExtensionServicePlatform },
            { "Common Basic App", f => f.CommonBasicApp },
            { "System Setting App", f => f.SystemSettingApp },
            { "Maintenance App", f => f.MaintenaceApp },
            { "Copy App", f => f.CopyApp },
            { "Print App", f => f.PrintApp },
            { "Send App", f => f.SendApp },
            { "Box App", f => f.BoxApp },
            { "Fax App", f => f.FaxApp },
            { "Web Page App", f => f.WebPageApp },
            { "Auth App", f => f.AUTHApp },
            { "Panel Control App", f => f.PanelControlSystemApp },
            { "Service Cooperation App", f => f.ServiceCooperationApp },
            { "Package version information", f => f.PackageVersionInfo },
            { "Feeder 3000", f => f.Feeder3000Firmware },
            { "Finisher 4000 Booklet", f => f.Finisher4000BookletFirmware },
            { "Document Finisher", f => f.DocumentFinisherFirmware },
            { "Color Table", f => f.ColorFirmware1 },
            { "Color Table 2", f => f.ColorFirmware2 },
            { "Printer Color Table", f => f.ColorFirmware1 },
            { "Printer Color Table 2", f => f.ColorFirmware2 },
            { "Copy Color Table", f => f.ColorTable1ForCopyFirmware },
            { "Copy Color Table 2", f => f.ColorTable2ForCopyFirmware },
            { "Card reader", f => f.CardReaderFirmware }
        };

        public event EventHandler<UpgradeEventArgs> OnUpgradeProgress;

        private int upgradesRunning;

        public bool UpgradeInProgress => upgradesRunning > 0;

        /// <summary>
        /// Compares the ':'-separated parts pairwise as text (versions are fixed-width, so text
        /// order is version order): negative when any part of the current version is older than the
        /// firmware's, else positive when any part is newer, else zero. A missing part counts as
        /// older. compLogic names no other rule that is known here, so every rule compares this way.
        /// </summary>
        public int CompareFirmwareVersion(string compLogic, string currentVersion, string firmwareVersion)
        {
            var current = (currentVersion ?? string.Empty).Split(':');
            var firmware = (firmwareVersion ?? string.Empty).Split(':');
            var result = 0;
            for (var i = 0; i < firmware.Length; i++)
            {
                var part = i < current.Length ? current[i].Trim() : string.Empty;
                var order = string.CompareOrdinal(part, firmware[i].Trim());
                if (order < 0)
                {
                    return -1;
                }
                if (order > 0)
                {
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads from the device the version of each category of the firmware, joined with ':'; a
        /// category the device does not answer gives an empty part.
        /// </summary>
        public string GetDeviceFirmwareVersion(Firmware firmware, string modelName, SnmpParams snmpParams)
        {
            var reader = new VersionReader(firmware);
            var target = new UpgradeTarget(snmpParams?.Address, null) { SnmpParams = snmpParams, ModelName = modelName };
            var categories = Categories(firmware);
            var versions = (firmware.Version ?? string.Empty).Split(':');
            return string.Join(":", categories.Select((category, i) =>
                reader.Read(category, i < versions.Length ? versions[i] : null, snmpParams, target) ?? string.Empty));
        }

        /// <summary>
        /// The device matches when its model is among the firmware's models (Firmware.Model lists
        /// them separated by ','). The device's version is read first either way: from the stored
        /// firmware versions when given, else from the device.
        /// </summary>
        public bool IsDeviceMatchesWithFirmware(FirmwareUpgradeModel device, Firmware firmware, out string deviceVersion, DeviceFirmware deviceFirmware = null)
        {
            deviceVersion = deviceFirmware != null
                ? GetDeviceFirmwareVersionFromDb(firmware, deviceFirmware)
                : GetDeviceFirmwareVersion(firmware, device.ModelName, device.AdaptorParams.AdaptorSnmpParams);

            return !string.IsNullOrEmpty(firmware.Model) && !string.IsNullOrEmpty(device.ModelName)
                   && firmware.Model.Split(',').Any(model => model.Trim() == device.ModelName);
        }

        /// <summary>
        /// Runs the upgrade through the firmware controller; its progress lines that carry a
        /// percentage are passed on through OnUpgradeProgress under the device id.
        /// </summary>
        public UpgradeResult UpgradeDevice(FirmwareUpgradeModel device, Firmware firmware, ServerAgentInfo serverAgentInfo)
        {
            var target = new UpgradeTarget(device.IpAddress, device.DeviceId)
            {
                SnmpParams = device.AdaptorParams.AdaptorSnmpParams,
                TcpParams = device.AdaptorParams.AdaptorTcpParams,
                FtpParams = device.AdaptorParams.AdaptorFtpParams,
                SoapParams = device.AdaptorParams.AdaptorSoapParams,
                ModelName = device.ModelName
            };

            IFirmwareController controller = new FirmwareController.FirmwareController();
            controller.ProgressReport += (_, upgradeTarget, progress) =>
            {
                if (progress.Percentage != UpgradeProgress.PERCANTAGE_NO_CHANGE)
                {
                    OnUpgradeProgress?.Invoke(this, new UpgradeEventArgs(upgradeTarget.Id, progress.Percentage, progress.Message));
                }
            };

            System.Threading.Interlocked.Increment(ref upgradesRunning);
            try
            {
                _log.Value.LogInformation("Firmware upgrade of " + device + " started");
                return controller.Upgrade(firmware, target, serverAgentInfo);
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref upgradesRunning);
            }
        }

        /// <summary>
        /// Asks the device service (POST devices/properties at deviceServiceRoute) for the devices'
        /// connection settings and builds one model per device it knows.
        /// </summary>
        public async Task<IEnumerable<FirmwareUpgradeModel>> GetDevicesFirmwareInfo(IEnumerable<string> deviceIds, string deviceServiceRoute)
        {
            var request = new DevicePropertiesRequest { DeviceIds = deviceIds, Properties = ModelProperties };
            var rows = await PostHelper.PostRequestWithStringResponse<DevicePropertiesRequest, List<PropertyRow>>(deviceServiceRoute, request);
            return (rows ?? new List<PropertyRow>()).Select(ToModel).ToList();
        }

        public DeviceGeneration GetDeviceGeneration(string modelName, string ip)
        {
            return DeviceController.DeviceController.GetDeviceGenerationEnum(modelName);
        }

        /// <summary>
        /// The stored version of each category of the firmware, joined with ':'; a category with
        /// no stored version gives an empty part.
        /// </summary>
        public string GetDeviceFirmwareVersionFromDb(Firmware firmware, DeviceFirmware deviceFirmware)
        {
            return string.Join(":", Categories(firmware).Select(category => StoredVersion(category, firmware.Optional, deviceFirmware) ?? string.Empty));
        }

        /// <summary>
        /// The version the device had for the category before the upgrade, from its stored
        /// firmware versions; null when nothing is stored for it. The type names no other place
        /// here: a card reader firmware is its category "Card reader".
        /// </summary>
        public string GetPreviousVersion(string category, string version, string type, string optional, DeviceFirmware previous)
        {
            if (previous == null || string.IsNullOrEmpty(category))
            {
                return null;
            }
            return StoredVersion(category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), optional, previous);
        }

        private static string[] Categories(Firmware firmware)
        {
            return (firmware.Category ?? string.Empty).Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string StoredVersion(string category, string optional, DeviceFirmware deviceFirmware)
        {
            if (category == null)
            {
                return null;
            }
            // As the upgraders read it from the device: the panel's language unless the firmware is
            // an optional language pack.
            if (category.StartsWith("Optional Language"))
            {
                return string.IsNullOrEmpty(optional) ? deviceFirmware.PanelOptionalLanguageFirmware : deviceFirmware.OptionalLanguagesFirmware;
            }
            return StoredVersions.TryGetValue(category, out var read) ? read(deviceFirmware) : null;
        }

        private static FirmwareUpgradeModel ToModel(PropertyRow row)
        {
            var properties = row.Properties ?? new Dictionary<DevicePropertiesEnum, string>();
            string Get(DevicePropertiesEnum property) => properties.TryGetValue(property, out var value) ? value : null;
            int Number(DevicePropertiesEnum property) => int.TryParse(Get(property), out var value) ? value : 0;
            bool Flag(DevicePropertiesEnum property) => bool.TryParse(Get(property), out var value) ? value : Get(property) == "1";

            return new FirmwareUpgradeModel
            {
                DeviceId = row.DeviceId,
                Description = Get(DevicePropertiesEnum.Description),
                IpAddress = Get(DevicePropertiesEnum.IpAddress),
                ModelName = Get(DevicePropertiesEnum.ModelName),
                UiModelName = Get(DevicePropertiesEnum.ModelName),
                SerialNumber = Get(DevicePropertiesEnum.SerialNumber),
                BrandName = Get(DevicePropertiesEnum.BrandName),
                DiscoveryParams = new FirmwareUpgradeModel.CommunicationParams
                {
                    TcpIpPort = Number(DevicePropertiesEnum.TcpIpPort),
                    CommunicationTimeout = Number(DevicePropertiesEnum.SnmpTimeout),
                    SnmpRetries = Number(DevicePropertiesEnum.SnmpRetries),
                    ReadCommunity = Get(DevicePropertiesEnum.ReadCommunity),
                    WriteCommunity = Get(DevicePropertiesEnum.WriteCommunity),
                    UserSnmpv3 = !Flag(DevicePropertiesEnum.UseSnmpV12),
                    UserName = Get(DevicePropertiesEnum.SnmpV3UserName),
                    Password = Get(DevicePropertiesEnum.SnmpV3Password),
                    PrivacyPassword = Get(DevicePropertiesEnum.SnmpV3PrivacyPassword),
                    AuthMode = Get(DevicePropertiesEnum.SnmpV3Authentication),
                    Hash = Get(DevicePropertiesEnum.SnmpV3AuthenticationMethod),
                    Privacy = Flag(DevicePropertiesEnum.SnmpV3IsEncryption) ? Get(DevicePropertiesEnum.SnmpV3EncryptionType) : null,
                    UseSsl = Flag(DevicePropertiesEnum.IsUseSSL),
                    DeviceLogin = Get(DevicePropertiesEnum.UserName),
                    DevicePass = Get(DevicePropertiesEnum.Password),
                    CommandCenterPassword = Get(DevicePropertiesEnum.CommandCenterPassword),
                    LoginType = Get(DevicePropertiesEnum.LoginType)
                }
            };
        }

        /// <summary>
        /// Reads a category's version from the device the way the upgraders do before an upgrade.
        /// </summary>
        private sealed class VersionReader : FirmwareUpgrader
        {
            public VersionReader(Firmware firmware) : base(firmware)
            {
            }

            public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
            {
                throw new NotSupportedException("Only reads versions.");
            }

            public string Read(string category, string version, SnmpParams snmpParams, UpgradeTarget target)
            {
                return GetFirmwareVersion(category, version, snmpParams, target, !string.IsNullOrEmpty(Firmware.Optional));
            }
        }
    }
}
