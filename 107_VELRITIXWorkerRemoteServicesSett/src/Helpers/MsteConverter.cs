/*
 * Converts DeviceRemoteServicesSettings to and from an XML template whose root holds one element
 * per setting, each with its value in a "value" attribute. Export writes elements only for
 * settings that are set: booleans become True/False, the certification and AI flags become On/Off,
 * and the proxy flag becomes a proxy mode, and the result is returned as a stream with a checksum.
 * Import checks that checksum, then walks the root's children by element name and maps each value
 * back, so both methods depend on the same name constants and value formats. The round trip loses
 * some detail: the proxy mode collapses to on/off, and auto-certification options are stored only
 * as a count.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Models;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Ioc;
using OnOffType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.OnOffType;

namespace VELRITIX.Worker.RemoteServicesSettings.Helpers
{
    public class MsteConverter : IMsteConverter
    {
        #region MSTE Template fields

        /// <summary>
        /// Name of the attribute that holds each setting's value; both import and export use it for
        /// every element.
        /// </summary>
        private const string Value = "value";

        private const string RemoteServicesEnable = "RemoteServicesEnable";

        private const string ConnectionMode = "ConnectionMode";

        private const string ExpirationTimeSetting = "ExpirationTimeSetting";

        private const string ExpirationTime = "ExpirationTime";

        private const string ServerCertification = "ServerCertification";

        private const string ServerAutoCertification = "ServerAutoCertification";

        private const string Revocation = "Revocation";

        private const string Hash = "Hash";

        private const string RemoteOperation = "RemoteOperation";

        private const string RemoteOperationApprover = "RemoteOperationApprover";

        private const string AIDiagnosticService = "AIDiagnosticService";

        private const string DORDALIXCommunicationProtocolService = "DORDALIXCommunicationProtocolService";

        private const string ProxyEnable = "ProxyEnable";

        private const string AutomaticallyDetect = "AutomaticallyDetect";

        private const string ConfigScript = "ConfigScript";

        private const string ConfigScriptAddress = "ConfigScriptAddress";

        private const string ProxyAddressHttp = "ProxyAddressHTTP";

        private const string ProxyHttpPort = "ProxyHTTP_port";

        private const string UseSameProxyServer = "UseSameProxyServer";

        private const string ProxyAddressHttps = "ProxyAddressHTTPS";

        private const string ProxyHttpsPort = "ProxyHTTPS_port";

        private const string NotUseProxyDomains = "DoNotUseProxyDomains";
        #endregion MSTE Template fields

        /// <summary>
        /// Root element written on export; import reads the children of whatever root the file has
        /// and does not check this name.
        /// </summary>
        private const string RootElementName = "DeviceRemoteSettings_v5_2";

        /// <summary>
        /// The logger is resolved from the IoC container only when Logger is first read, not when
        /// the converter is constructed.
        /// </summary>
        private readonly Lazy<ILogger<MsteConverter>> _loggerLazy = IoC.Instance().GetLazy<ILogger<MsteConverter>>();
        //Import of "ServerAutoCertification" value for XML file does not work. Value is enum ServerAutoCertification as a string
        //In the Excel file was a description of these 4 values found. We have created same array as a work around.
        private readonly string[] _serverAutoCertificationOptions = { "Validity period", "Server identity", "Chain", "Revocation"};

        private ILogger<MsteConverter> Logger => _loggerLazy.Value;

        public DeviceRemoteServicesSettings ImportFromTemplateFile(Stream templateFile)
        {
            // The file must end with the checksum that ExportToTemplateFile writes, so an edited
            // file is refused like a malformed one.
            var content = new MemoryStream();
            // The input is copied into memory because it is read twice, once by the checksum check
            // and once by the XML load.
            templateFile.CopyTo(content);
            content.Position = 0;
            if (!XmlChecksumUtility.ValidateChecksumSha256(content))
            {
                throw new System.Xml.XmlException("The checksum of the remote services template does not match");
            }

            // The checksum check has read the buffer, so the position is rewound again before
            // loading.
            content.Position = 0;
            var importDoc = XDocument.Load(content);
            // XDocument.Load itself throws on malformed XML; this branch covers a loaded document
            // without a root, and returns null instead of throwing.
            if (importDoc?.Root == null)
            {
                Logger.LogError(@"ImportFromTemplateFile(): Importing document doesn't contain root element");
                return null;
            }
            // A root with no child elements yields null rather than an empty settings object, so
            // callers can tell an empty template apart.
            if (!importDoc.Root.Elements().Any())
            {
                Logger.LogError(@"ImportFromTemplateFile(): Importing document root element doesn't contain elements");
                return null;
            }
            var remoteServicesSettings = new DeviceRemoteServicesSettings();
            foreach (var setting in importDoc.Root.Elements())
            {
                // An element without a value attribute is skipped, leaving the matching property
                // at its default.
                var settingValue = setting.Attribute(Value)?.Value;
                if (settingValue == null)
                {
                    continue;
                }
                // Matching uses the full XName string, so an element in a namespace, or one whose
                // name matches no constant, is silently ignored.
                switch (setting.Name.ToString())
                {
                    case RemoteServicesEnable:
                        // bool.Parse accepts only True/False in any letter case; any other text
                        // throws, and the exception is not caught in this method.
                        remoteServicesSettings.IsUseRemoteServices = bool.Parse(settingValue);
                        break;
                    case DORDALIXCommunicationProtocolService:
                        // Enum.Parse accepts a member name or a numeric string, and throws on
                        // anything else; the same holds for the other Enum.Parse cases below.
                        remoteServicesSettings.DORDALIXCommunicationProtocolService =
                            (DORDALIXProtocol)Enum.Parse(typeof(DORDALIXProtocol), settingValue);
                        break;
                    case ConnectionMode:
                        remoteServicesSettings.ConnectionMode =
                            (VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ConnectionMode)Enum.Parse(typeof(VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ConnectionMode), settingValue);
                        break;
                    case ExpirationTimeSetting:
                        remoteServicesSettings.IsExpirationTime = bool.Parse(settingValue);
                        break;
                    case ExpirationTime:
                        remoteServicesSettings.ExpirationTime = int.Parse(settingValue);
                        break;
                    case ServerCertification:
                        // Any On/Off value other than Off counts as enabled, matching the On/Off
                        // values that export writes.
                        remoteServicesSettings.IsUseServerCertification = (OnOffType)Enum.Parse(typeof(OnOffType), settingValue) != OnOffType.Off;
                        break;
                    case ServerAutoCertification:
                        // An unparseable value skips just this element; inside the foreach,
                        // continue moves to the next element rather than failing the import.
                        if (!Enum.TryParse(settingValue, out VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ServerAutoCertification serverAutoCertification))
                        {
                            continue;
                        }
                        if (serverAutoCertification == VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ServerAutoCertification.None)
                        {
                            // The literal "None" is what export looks for to write this option
                            // back as None.
                            remoteServicesSettings.ServerAutoCertification.Add("None");
                            break;
                        }
                        // The enum's underlying number is used as a count: a value whose number is
                        // 2 adds the first two option strings, "Validity period" and "Server
                        // identity", in array order.
                        var ordinaryNumber = (int)serverAutoCertification;

                        for (int i = 0; i < ordinaryNumber; i++)
                        {
                            remoteServicesSettings.ServerAutoCertification.Add(
                                _serverAutoCertificationOptions[i]);
                        }
                        break;
                    case Revocation:
                        // As with auto-certification, an unknown revocation name is dropped
                        // instead of throwing.
                        if (!Enum.TryParse(settingValue, out VELRITIX.Utility.DomainModel.DeviceRemoteSettings.RevocationType revocationType))
                        {
                            continue;
                        }

                        remoteServicesSettings.Revocation = revocationType;
                        break;
                    // Hash can occur several times, and each valid element appends one entry.
                    // Writing hashType.ToString() stores the enum's own spelling, not the raw text
                    // from the file.
                    case Hash:
                        if (!Enum.TryParse(settingValue, out VELRITIX.AccessDevice.RemoteServicesSettingsController.Models.HashType hashType))
                        {
                            continue;
                        }
                        remoteServicesSettings.Hash.Add(hashType.ToString());
                        break;
                    case RemoteOperation:
                        remoteServicesSettings.IsRemoteOperation = bool.Parse(settingValue);
                        break;
                    case RemoteOperationApprover:
                        remoteServicesSettings.RemoteOperationApprover =
                            (VELRITIX.Utility.DomainModel.DeviceRemoteSettings.RemoteOperationApprover)Enum.Parse(typeof(VELRITIX.Utility.DomainModel.DeviceRemoteSettings.RemoteOperationApprover),
                                settingValue);
                        break;
                    case AIDiagnosticService:
                        remoteServicesSettings.IsUseAiDiagnosticService = (OnOffType)Enum.Parse(typeof(OnOffType), settingValue) != OnOffType.Off;
                        break;
                    case ProxyEnable:
                        // Only on/off is recovered here. Whether the proxy applies to all
                        // protocols comes from the separate UseSameProxyServer element, not from
                        // the mode written under ProxyEnable.
                        remoteServicesSettings.IsUseProxy= (ProxyModeType)Enum.Parse(typeof(ProxyModeType), settingValue) != ProxyModeType.Off;
                        break;
                    case AutomaticallyDetect:
                        remoteServicesSettings.IsAutomaticallyDetectProxy = bool.Parse(settingValue);
                        break;
                    case ConfigScript:
                        remoteServicesSettings.IsUseAutomaticConfigurationScript = bool.Parse(settingValue);
                        break;
                    case ConfigScriptAddress:
                        // String settings are copied as they stand, without validation.
                        remoteServicesSettings.ConfigurationScriptAddress = settingValue;
                        break;
                    case ProxyAddressHttp:
                        remoteServicesSettings.ProxyServerHttp = settingValue;
                        break;
                    case ProxyHttpPort:
                        // int.Parse throws on non-numeric text, and here the exception propagates
                        // to the caller; ExpirationTime and ProxyHttpsPort behave the same way.
                        remoteServicesSettings.PortNumberHttp = int.Parse(settingValue);
                        break;
                    case UseSameProxyServer:
                        remoteServicesSettings.IsSameProxyForAllProtocols = bool.Parse(settingValue);
                        break;
                    case ProxyAddressHttps:
                        remoteServicesSettings.ProxyServerHttps = settingValue;
                        break;
                    case ProxyHttpsPort:
                        remoteServicesSettings.PortNumberHttps = int.Parse(settingValue);
                        break;
                    case NotUseProxyDomains:
                        remoteServicesSettings.NotUseProxyDomains = settingValue;
                        break;
                }
            }
            // Settings absent from the file keep whatever values a new
            // DeviceRemoteServicesSettings starts with.
            return remoteServicesSettings;
        }

        /// <summary>
        /// Builds the template in a fixed element order and returns null for null settings. Each
        /// nullable or null-able property produces an element only when it has a value, so unset
        /// settings are absent rather than written as empty.
        /// </summary>
        public Stream ExportToTemplateFile(DeviceRemoteServicesSettings settings)
        {
            if (settings == null)
            {
                return null;
            }
            var document = new XDocument(
                new XElement(RootElementName));
            if (settings.IsUseRemoteServices.HasValue)
            {
                document.Root.Add(
                    new XElement(RemoteServicesEnable,
                        new XAttribute(Value, settings.IsUseRemoteServices.Value ? bool.TrueString : bool.FalseString)));
            }
            if (settings.DORDALIXCommunicationProtocolService.HasValue)
            {
                // An enum passed as an XAttribute value is written as its member name, which
                // Enum.Parse in ImportFromTemplateFile reads back.
                document.Root.Add(
                    new XElement(DORDALIXCommunicationProtocolService,
                        new XAttribute(Value, settings.DORDALIXCommunicationProtocolService)));
            }
            if (settings.ConnectionMode.HasValue)
            {
                document.Root.Add(
                    new XElement(ConnectionMode,
                        new XAttribute(Value, settings.ConnectionMode)));
            }
            if (settings.IsExpirationTime.HasValue)
            {
                document.Root.Add(
                    new XElement(ExpirationTimeSetting,
                        new XAttribute(Value, settings.IsExpirationTime.Value ? bool.TrueString : bool.FalseString)));
            }
            if (settings.ExpirationTime.HasValue)
            {
                document.Root.Add(
                    new XElement(ExpirationTime,
                        new XAttribute(Value, settings.ExpirationTime)));
            }
            if (settings.IsUseServerCertification.HasValue)
            {
                document.Root.Add(
                    new XElement(ServerCertification,
                        new XAttribute(Value, settings.IsUseServerCertification.Value ? OnOffType.On : OnOffType.Off)));
            }
            // The certificate sub-options are written only when certification is explicitly true;
            // a false or null value leaves them out.
            if (settings.IsUseServerCertification == true)
            { 
                //Import from xml wants an integer count of ServerAutoCertification options.
                if (settings.ServerAutoCertification != null)
                {
                    // A "None" entry wins over the rest of the list. Otherwise only the number of
                    // entries is written, not which options they are.
                    if (settings.ServerAutoCertification.Contains("None"))
                    {
                        document.Root.Add(
                            new XElement(ServerAutoCertification,
                                new XAttribute(Value, VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ServerAutoCertification.None)));
                    }
                    else if (Enum.IsDefined(typeof(VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ServerAutoCertification), settings.ServerAutoCertification.Count))
                    {
                        document.Root.Add(
                            new XElement(ServerAutoCertification,
                                new XAttribute(Value, ((VELRITIX.Utility.DomainModel.DeviceRemoteSettings.ServerAutoCertification) settings.ServerAutoCertification.Count).ToString())));
                    }
                }
                if (settings.Revocation.HasValue)
                {
                    document.Root.Add(
                        new XElement(Revocation,
                            new XAttribute(Value, settings.Revocation.Value.ToString())));
                }
                if (settings.Hash != null)
                {
                    // Each stored hash name is checked against HashType. Unknown names are
                    // dropped, and each valid one becomes its own Hash element.
                    foreach (var hash in settings.Hash)
                    {
                        //Multi value setting
                        if (!Enum.TryParse(hash, out VELRITIX.AccessDevice.RemoteServicesSettingsController.Models.HashType hashType))
                        {
                            continue;
                        }
                        document.Root.Add(
                            new XElement(Hash,
                                new XAttribute(Value, hashType.ToString())));
                    }
                }
            }
            if (settings.IsRemoteOperation.HasValue)
            {
                document.Root.Add(
                    new XElement(RemoteOperation,
                        new XAttribute(Value, settings.IsRemoteOperation.Value ? bool.TrueString : bool.FalseString)));
            }
            if (settings.RemoteOperationApprover.HasValue)
            {
                document.Root.Add(
                    new XElement(RemoteOperationApprover,
                        new XAttribute(Value, settings.RemoteOperationApprover)));
            }
            if (settings.IsUseAiDiagnosticService.HasValue)
            {
                document.Root.Add(
                    new XElement(AIDiagnosticService,
                        new XAttribute(Value, settings.IsUseAiDiagnosticService.Value ? OnOffType.On : OnOffType.Off)));
            }
            if (settings.IsUseProxy.HasValue)
            {
                document.Root.Add(
                    new XElement(ProxyEnable,
                        new XAttribute(Value, !settings.IsUseProxy.Value ? ProxyModeType.Off : (settings.IsSameProxyForAllProtocols == true ? ProxyModeType.SameForAllProtocols : ProxyModeType.PerProtocol))));
            }
            if (settings.IsAutomaticallyDetectProxy.HasValue)
            {
                document.Root.Add(
                    new XElement(AutomaticallyDetect,
                        new XAttribute(Value, settings.IsAutomaticallyDetectProxy.Value ? bool.TrueString : bool.FalseString)));
            }
            if (settings.IsUseAutomaticConfigurationScript.HasValue)
            {
                document.Root.Add(
                    new XElement(ConfigScript,
                        new XAttribute(Value, settings.IsUseAutomaticConfigurationScript.Value ? bool.TrueString : bool.FalseString)));
            }
            // String settings are written whenever they are non-null, including empty strings,
            // which import reads back unchanged.
            if (settings.ConfigurationScriptAddress != null)
            {
                document.Root.Add(
                    new XElement(ConfigScriptAddress,
                        new XAttribute(Value, settings.ConfigurationScriptAddress)));
            }
            if (settings.ProxyServerHttp != null)
            {
                document.Root.Add(
                    new XElement(ProxyAddressHttp,
                        new XAttribute(Value, settings.ProxyServerHttp)));
            }
            if (settings.PortNumberHttp.HasValue)
            {
                document.Root.Add(
                    new XElement(ProxyHttpPort,
                        new XAttribute(Value, settings.PortNumberHttp)));
            }
            if (settings.IsSameProxyForAllProtocols.HasValue)
            {
                document.Root.Add(
                    new XElement(UseSameProxyServer,
                        new XAttribute(Value, settings.IsSameProxyForAllProtocols.Value ? bool.TrueString : bool.FalseString)));
            }
            if (settings.ProxyServerHttps != null)
            {
                document.Root.Add(
                    new XElement(ProxyAddressHttps,
                        new XAttribute(Value, settings.ProxyServerHttps)));
            }
            if (settings.PortNumberHttps.HasValue)
            {
                document.Root.Add(
                    new XElement(ProxyHttpsPort,
                        new XAttribute(Value, settings.PortNumberHttps)));
            }
            if (settings.NotUseProxyDomains != null)
            {
                document.Root.Add(
                    new XElement(NotUseProxyDomains,
                        new XAttribute(Value, settings.NotUseProxyDomains)));
            }
            // The returned stream carries the checksum that ImportFromTemplateFile checks, so any
            // edit to the exported file makes import reject it.
            return document.ToStreamIncludingChecksum();
        }
    }
}
