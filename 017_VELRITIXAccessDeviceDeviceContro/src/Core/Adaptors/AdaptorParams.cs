/*
 * Bundles the FTP, SNMP, TCP, SOAP and login settings used to reach one device. It can be built
 * from a bare IP address, a target-info Hashtable or a DeviceAdaptorParams record. The Hashtable
 * path passes the same table to each params type's constructor, while the DeviceAdaptorParams path
 * maps the record's fields through the Get*Params helpers. ToHashtable flattens the settings back
 * into a single table by letting each part write its own keys. DeepClone copies the holder and
 * replaces each part with that part's Clone result.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    public class AdaptorParams
    {
        #region Attributes

        private FtpParams adaptorFtpParams;
        private SnmpParams adaptorSnmpParams;
        private LoginParams adaptorLoginParams;
        private TcpParams adaptorTcpParams;
        private SoapParams adaptorSoapParams;

        #endregion

        #region Constructors

        /// <summary>
        /// Only the address is supplied, so every other setting keeps the params classes' defaults,
        /// and login uses the parameterless LoginParams.
        /// </summary>
        public AdaptorParams(string ipAddress)
        {
            AdaptorFtpParams = new FtpParams(ipAddress);
            AdaptorSnmpParams = new SnmpParams(ipAddress);
            AdaptorTcpParams = new TcpParams(ipAddress);
            AdaptorLoginParams = new LoginParams();
            AdaptorSoapParams = new SoapParams(ipAddress);
        }

        public AdaptorParams(Hashtable targetinfo)
        {
            Init(targetinfo);
        }

        public AdaptorParams(DeviceAdaptorParams deviceAdaptorParams)
        {
            AdaptorSnmpParams = GetSnmpParams(deviceAdaptorParams);
            AdaptorSoapParams = GetSoapParams(deviceAdaptorParams);
            AdaptorLoginParams = GetLoginParams(deviceAdaptorParams);
            AdaptorFtpParams = GetFtpParams(deviceAdaptorParams);
            AdaptorTcpParams = GetTcpParams(deviceAdaptorParams);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Replaces all five parts. It is public, so an existing instance can be reset from a new
        /// target-info table.
        /// </summary>
        public void Init(Hashtable targetinfo)
        {
            AdaptorSnmpParams = new SnmpParams(targetinfo);
            AdaptorSoapParams = new SoapParams(targetinfo);
            AdaptorLoginParams = new LoginParams(targetinfo);
            AdaptorFtpParams = new FtpParams(targetinfo);
            AdaptorTcpParams = new TcpParams(targetinfo);
        }

        public FtpParams AdaptorFtpParams
        {
            get => adaptorFtpParams;
            set => adaptorFtpParams = value;
        }

        public SnmpParams AdaptorSnmpParams
        {
            get => adaptorSnmpParams;
            set => adaptorSnmpParams = value;
        }

        public LoginParams AdaptorLoginParams
        {
            get => adaptorLoginParams;
            set => adaptorLoginParams = value;
        }

        public TcpParams AdaptorTcpParams
        {
            get => adaptorTcpParams;
            set => adaptorTcpParams = value;
        }

        public SoapParams AdaptorSoapParams
        {
            get => adaptorSoapParams;
            set => adaptorSoapParams = value;
        }

        /// <summary>
        /// Omits the login values, unlike the overload below. Every part writes into the same
        /// table, so if two parts write the same key, the later one wins.
        /// </summary>
        public Hashtable ToHashtable()
        {
            var cacheParams = new Hashtable();
            AdaptorFtpParams.ToHashtable(cacheParams);
            AdaptorSnmpParams.ToHashtable(cacheParams);
            AdaptorTcpParams.ToHashtable(cacheParams);
            AdaptorSoapParams.ToHashtable(cacheParams);
            return cacheParams;
        }

        /// <summary>
        /// A null argument is replaced by a new table. Otherwise the given table is filled in place
        /// and returned, which lets callers merge device settings into a table they already hold.
        /// </summary>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            if (otherParams == null)
            {
                otherParams = new Hashtable();
            }
            AdaptorFtpParams.ToHashtable(otherParams);
            AdaptorSnmpParams.ToHashtable(otherParams);
            AdaptorTcpParams.ToHashtable(otherParams);
            AdaptorLoginParams.ToHashtable(otherParams);
            AdaptorSoapParams.ToHashtable(otherParams);
            return otherParams;
        }

        /// <summary>
        /// MemberwiseClone alone would leave the copy sharing the five params objects, so each is
        /// replaced by its own Clone result.
        /// </summary>
        public AdaptorParams DeepClone()
        {
            var cloned = (AdaptorParams)MemberwiseClone();
            cloned.AdaptorFtpParams = AdaptorFtpParams.Clone();
            cloned.AdaptorSnmpParams = AdaptorSnmpParams.Clone();
            cloned.AdaptorTcpParams = AdaptorTcpParams.Clone();
            cloned.AdaptorLoginParams = AdaptorLoginParams.Clone();
            cloned.AdaptorSoapParams = AdaptorSoapParams.Clone();
            return cloned;
        }

        /// <summary>
        /// Port 9091 is used when SSL is on and 9090 otherwise. The timeout is taken from the SNMP
        /// timeout, the credentials reuse the device login, SOAP is always enabled and caching is
        /// always off.
        /// </summary>
        public static SoapParams GetSoapParams(DeviceAdaptorParams deviceAdaptor)
        {
            return new SoapParams(deviceAdaptor.IpAddress)
            {
                IsUseSoap = true,
                IsUseSSL = deviceAdaptor.IsUseSSL,
                SoapPort = deviceAdaptor.IsUseSSL ? 9091 : 9090,
                SoapTimeout = deviceAdaptor.SnmpTimeout,
                User = deviceAdaptor.LoginUserName,
                Password = deviceAdaptor.LoginPassword,
                VersionSystem = deviceAdaptor.SystemFirmwareVersion,
                UseCache = false,
                IsIB5xInstalled = deviceAdaptor.IsIB5xInstalled
            };
        }

        /// <summary>
        /// AuthenticationMode is given the exact strings that LoginParams.IsLocalAuthentication
        /// compares against: DeviceSetting maps to "DeviceSetting", and every other mode maps to
        /// "LocalAuthentication". Setting IsUseDeviceUserInformation to true makes the accounting
        /// getters return the device login, so the empty accounting values set here are not read
        /// back through those getters.
        /// </summary>
        private static LoginParams GetLoginParams(DeviceAdaptorParams deviceAdaptor)
        {
            return new LoginParams()
            {
                CommandCenterPassword = deviceAdaptor.CommandCenterPassword,
                UserAccessLogin = deviceAdaptor.LoginUserName,
                UserAccessPassword = deviceAdaptor.LoginPassword,
                AuthenticationMode = deviceAdaptor.AuthenticationType == global::VELRITIX.Utility.DomainModel.Device.Enums.AuthenticateModeValues.DeviceSetting ? "DeviceSetting" : "LocalAuthentication",
                UserAccessLoginForAccounting = string.Empty,
                UserAccessPasswordForAccounting = string.Empty,
                IsUseDeviceUserInformation = true,
                AccountAdministrationCode = string.Empty
            };
        }

        private static SnmpParams GetSnmpParams(DeviceAdaptorParams deviceAdaptor)
        {
            // Values under 100 are multiplied by 1000 and larger ones are kept as they are: 5
            // becomes 5000, 99 becomes 99000, 100 stays 100.
            var snmpTimeout = deviceAdaptor.SnmpTimeout < 100 ? deviceAdaptor.SnmpTimeout * 1000 : deviceAdaptor.SnmpTimeout;
            // Encryption only counts when authentication is on. Authentication with encryption
            // gives AuthPriv, authentication alone gives AuthNoPriv, and no authentication gives
            // NoAuthNoPriv even if encryption is set.
            var securityLvl = deviceAdaptor.SnmpV3Authentycation ? deviceAdaptor.SnmpV3IsEncryption ? global::VELRITIX.Utility.DomainModel.DeviceController.Enum.SecLevel.AuthPriv : global::VELRITIX.Utility.DomainModel.DeviceController.Enum.SecLevel.AuthNoPriv : global::VELRITIX.Utility.DomainModel.DeviceController.Enum.SecLevel.NoAuthNoPriv;

            // IsUseSnmpv1v2 selects V1 and anything else selects V3. The V3 user, hash and
            // encryption fields are copied in either case.
            return new SnmpParams(deviceAdaptor.IpAddress)
            {
                WriteCommunity = deviceAdaptor.WriteCommunity,
                ReadCommunity = deviceAdaptor.ReadCommunity,
                Timeout = snmpTimeout,
                Retry = deviceAdaptor.SnmpRetries,
                User = deviceAdaptor.SnmpV3UserName,
                Password = deviceAdaptor.SnmpV3Password,
                PrivacyPassword = deviceAdaptor.SnmpV3PrivacyPassword,
                Hash = deviceAdaptor.SnmpV3AuthentycationMethod,
                Encryption = deviceAdaptor.SnmpV3EncryptionType,
                Protocol = deviceAdaptor.IsUseSnmpv1v2 ? global::VELRITIX.Utility.DomainModel.DeviceController.Enum.ProtocolVersion.V1 : global::VELRITIX.Utility.DomainModel.DeviceController.Enum.ProtocolVersion.V3,
                Level = securityLvl,
                ContextName = deviceAdaptor.SnmpV3ContextName
            };
        }

        /// <summary>
        /// TCP takes the device's port. FTP below gets only the address and keeps FtpParams
        /// defaults.
        /// </summary>
        private TcpParams GetTcpParams(DeviceAdaptorParams deviceAdaptor)
        {
            return new TcpParams(deviceAdaptor.IpAddress, deviceAdaptor.TcpPort);
        }

        private FtpParams GetFtpParams(DeviceAdaptorParams deviceAdaptor)
        {
            return new FtpParams(deviceAdaptor.IpAddress);
        }
        #endregion
    }
}
