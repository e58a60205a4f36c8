/*
 * Builds the connection settings (TCP, FTP, SNMP, SOAP and login) that a firmware upgrade needs
 * for one device, mostly by copying values from the model's discovery parameters. GetSoapParams is
 * the only part that talks to the device: it obtains a controller through DeviceController and
 * reads numeric properties to fill in the command-center password, NIC version, IB-50/IB-51
 * detection and, when SOAP is in use, per-feature request versions. The private helpers turn the
 * free-text auth-mode and privacy strings into SNMP enum values.
 */
using System;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    internal class FirmwareUpgradeModelHelper
    {
        /// <summary>
        /// The logger is wrapped in Lazy, so it is only fetched from the IoC container when Log is
        /// first read.
        /// </summary>
        private readonly Lazy<ILogger<FirmwareUpgradeModelHelper>> lazyLogger =
            IoC.Instance().GetLazy<ILogger<FirmwareUpgradeModelHelper>>();

        public ILogger<FirmwareUpgradeModelHelper> Log => lazyLogger.Value;

        public TcpParams GetTcpParams(string ip, FirmwareUpgradeModel.CommunicationParams discoveryParams)
        {
            // The timeout is copied unchanged here, whereas GetSnmpParams multiplies the same
            // setting by 1000.
            return new TcpParams(ip) { Timeout = discoveryParams.CommunicationTimeout, Port = discoveryParams.TcpIpPort }; ;
        }
        public FtpParams GetFtpParams(string ip, FirmwareUpgradeModel.CommunicationParams discoveryParams)
        {
            // The FTP user is always "admin", and the password comes from the command-center
            // password, not the device login.
            return new FtpParams(ip)
            {
                Pass = discoveryParams.CommandCenterPassword,
                Timeout = discoveryParams.CommunicationTimeout,
                User = "admin"
            };
        }

        public SoapParams GetSoapParams(FirmwareUpgradeModel model, AdaptorParams adaptorParams, FirmwareUpgradeModel.CommunicationParams discoveryParams)
        {
            var dm = DeviceController.DeviceController.GetController(model.ModelName, adaptorParams);
            string CCPass = string.Empty;
            RequestResult res;
            // If this property comes back null, CCPass stays an empty string rather than null.
            res = (RequestResult)dm.GetProperty(10998);
            if (((RequestResult)res) != null)
            {
                CCPass = res.StringValue;
            }

            string nicVersion;
            // Any failure here, including a null result causing a NullReferenceException, sets
            // nicVersion to the literal "Not support", which is then passed into SoapParams.
            try
            {
                res = (RequestResult)dm.GetProperty(5014);
                nicVersion = res.StringValue;
            }
            catch (Exception)
            {
                nicVersion = ("Not support");
            }

            try
            {
                res = (RequestResult)dm.GetProperty(5012);
                var nicUiVersion = res.StringValue;
            }
            catch (Exception)
            {
            }

            // Only a LoginType equal to the enum name "User" selects user mode; any other value,
            // including null, falls back to Admin.
            SoapParams.AuthenticationModeValues MFPAuthMode = (discoveryParams.LoginType == AuthenticateModeValues.User.ToString()) ?
            SoapParams.AuthenticationModeValues.User : SoapParams.AuthenticationModeValues.Admin;
            bool isWC3 = DeviceController.DeviceController.GetDeviceGeneration(model.ModelName).Equals("WC3");

            // Port 9091 is used with SSL and 9090 without; the timeout is 5 * 60 * 1000 = 300000
            // ms, which is five minutes.
            SoapParams soapParams = new SoapParams(model.IpAddress,
                               isWC3,
                               model.DiscoveryParams.UseSsl,
                               model.DiscoveryParams.UseSsl ? 9091 : 9090,
                               5 * 60 * 1000,
                               model.DiscoveryParams.DeviceLogin,
                               model.DiscoveryParams.DevicePass,
                               MFPAuthMode,
                               CCPass,
                               nicVersion,
                               true
                    );

            // The clone-state result is read without a null check and its string is handed to
            // isIB5xInstalled as the NIC version.
            var resCloneState = (RequestResult)dm.GetProperty(5019);
            soapParams.IsIB5xInstalled = isIB5xInstalled(model.ModelName, resCloneState.StringValue);

            // Each of the eight properties, from 2108152 to 2108159, feeds one feature in order;
            // only the first vector element is used, and a null or empty vector leaves that
            // feature's request version untouched.
            if (soapParams.IsUseSoap)
            {
                RequestResult ver;
                ver = (RequestResult)dm.GetProperty(2108152);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.CardReader, (string)ver.VectorValue[0]);
                ver = (RequestResult)dm.GetProperty(2108153);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.Copy, (string)ver.VectorValue[0]);
                ver = (RequestResult)dm.GetProperty(2108154);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.Email, (string)ver.VectorValue[0]);
                ver = (RequestResult)dm.GetProperty(2108155);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.Fax, (string)ver.VectorValue[0]);
                ver = (RequestResult)dm.GetProperty(2108156);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.FileServer, (string)ver.VectorValue[0]);
                ver = (RequestResult)dm.GetProperty(2108157);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.FilingCopy, (string)ver.VectorValue[0]);
                ver = (RequestResult)dm.GetProperty(2108158);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.JobLog, (string)ver.VectorValue[0]);
                ver = (RequestResult)dm.GetProperty(2108159);
                if (ver.VectorValue != null && ver.VectorValue.Count > 0)
                    soapParams.SetRequestVersion(SoapParams.FeatureList.Scan, (string)ver.VectorValue[0]);
            }

            return soapParams;
        }

        public SnmpParams GetSnmpParams(FirmwareUpgradeModel model)
        {
            return new SnmpParams(model.IpAddress)
            {
                Encryption = (model.DiscoveryParams.Privacy == "AES") ? PrivProtocol.Aes128 : PrivProtocol.Des,
                Hash = GetHash(model.DiscoveryParams.AuthMode, model.DiscoveryParams.Hash),
                Level = GetSecurityLevel(model.DiscoveryParams.AuthMode, model.DiscoveryParams.Privacy),
                Protocol = model.DiscoveryParams.UserSnmpv3 ? ProtocolVersion.Snmp3 : ProtocolVersion.Snmp1,
                Password = model.DiscoveryParams.Password,
                PrivacyPassword = model.DiscoveryParams.PrivacyPassword,
                User = model.DiscoveryParams.UserName,
                ReadCommunity = model.DiscoveryParams.ReadCommunity,
                WriteCommunity = model.DiscoveryParams.WriteCommunity,
                Retry = model.DiscoveryParams.SnmpRetries,
                Timeout = model.DiscoveryParams.CommunicationTimeout * 1000
            };
        }

        public LoginParams GetLoginParams(FirmwareUpgradeModel model)
        {
            // The command-center login is fixed to "admin", matching the FTP user above.
            return new LoginParams()
            {
                UserAccessLogin = model.DiscoveryParams.DeviceLogin,
                UserAccessPassword = model.DiscoveryParams.DevicePass,
                CommandCenterLogin = "admin",
                CommandCenterPassword = model.DiscoveryParams.CommandCenterPassword,
                AuthenticationMode = model.DiscoveryParams.AuthMode,
                IsUseDeviceUserInformation = true
            };
        }

        /// <summary>
        /// Enabled only for "true" in any letter case or for "1"; for example, "TRUE" and "1" are
        /// enabled, while "yes", "0", an empty string or null are not.
        /// </summary>
        private bool isAuthModeEnabled(string authMode)
        {
            return !string.IsNullOrEmpty(authMode)
                && (authMode.ToUpper() == Boolean.TrueString.ToUpper() || authMode == "1");
        }

        /// <summary>
        /// A hash is returned only when auth is enabled, the text parses as an integer, and that
        /// integer is a defined AuthProtocol member; for example, auth "1" with hash "abc", or with
        /// a number outside the enum, gives None.
        /// </summary>
        private AuthProtocol GetHash(string authMode, string hash)
        {
            if (isAuthModeEnabled(authMode) && int.TryParse(hash, out int hashValue) && Enum.IsDefined(typeof(AuthProtocol), hashValue))
            {
                return (AuthProtocol)hashValue;
            }

            return AuthProtocol.None;
        }

        /// <summary>
        /// Examples: auth "true" with privacy "DES" gives Auth_Enc, auth "true" with privacy ""
        /// gives Auth, and auth "0" with privacy "AES" gives NoAuth_NoEnc, because privacy without
        /// auth is ignored.
        /// </summary>
        private SecLevel GetSecurityLevel(string authMode, string privacy)
        {
            var isAuthModeEnabledValue = isAuthModeEnabled(authMode);
            var isPrivacyEnabled = privacy == "AES" || privacy == "DES";

            if (isAuthModeEnabledValue && isPrivacyEnabled)
            {
                return SecLevel.Auth_Enc;
            }

            if (isAuthModeEnabledValue)
            {
                return SecLevel.Auth;
            }

            return SecLevel.NoAuth_NoEnc;
        }

        private bool isIB5xInstalled(string modelName, string nicVersion)
        {
            //Only WC3 system need check this NIC type
            if (!DeviceController.DeviceController.GetDeviceGeneration(modelName).Equals("WC3"))
                return false;

            if (!string.IsNullOrEmpty(nicVersion))
            {
                // The match is a case-sensitive substring search, so any string containing "IB-50"
                // or "IB-51" counts.
                if (nicVersion.Contains("IB-50") || nicVersion.Contains("IB-51"))
                {
                    Log.LogDebug("isSoapSupported: FALSE : Is WC3 and NicFirmware: {0}", nicVersion);
                    return true;
                }
            }

            return false;
        }


    }
}
