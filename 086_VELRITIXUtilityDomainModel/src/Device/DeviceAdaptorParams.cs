using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Everything needed to reach a device: its connection settings plus address, model, brand and
    /// identity.
    /// </summary>
    [DataContract(Name = "deviceAdaptorParams")]
    public class DeviceAdaptorParams : DeviceConnectionParams
    {
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Model the device is based on (for brand variants); may be null.
        /// </summary>
        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }

        [DataMember(Name = "brandName")]
        public string BrandName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        [DataMember(Name = "macAddress")]
        public string MacAddress { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// True when an IB-5x network interface is fitted.
        /// </summary>
        [DataMember(Name = "isIB5xInstalled")]
        public bool IsIB5xInstalled { get; set; }

        public DeviceAdaptorParams()
        {
        }

        /// <summary>
        /// Copies the connection settings of <paramref name="connectionParams"/>; null keeps the
        /// defaults of a new instance.
        /// </summary>
        public DeviceAdaptorParams(DeviceConnectionParams connectionParams)
        {
            if (connectionParams == null)
            {
                return;
            }

            TcpPort = connectionParams.TcpPort;
            SnmpTimeout = connectionParams.SnmpTimeout;
            SnmpRetries = connectionParams.SnmpRetries;
            IsUseSSL = connectionParams.IsUseSSL;
            AuthenticationType = connectionParams.AuthenticationType;
            IsUseSnmpv1v2 = connectionParams.IsUseSnmpv1v2;
            IsUseSnmpv3 = connectionParams.IsUseSnmpv3;
            ReadCommunity = connectionParams.ReadCommunity;
            WriteCommunity = connectionParams.WriteCommunity;
            LoginUserName = connectionParams.LoginUserName;
            LoginPassword = connectionParams.LoginPassword;
            SnmpV3UserName = connectionParams.SnmpV3UserName;
            SnmpV3Password = connectionParams.SnmpV3Password;
            SnmpV3PrivacyPassword = connectionParams.SnmpV3PrivacyPassword;
            SnmpV3ContextName = connectionParams.SnmpV3ContextName;
            SnmpV3Authentycation = connectionParams.SnmpV3Authentycation;
            SnmpV3AuthentycationMethod = connectionParams.SnmpV3AuthentycationMethod;
            SnmpV3AuthenticationMethodValues = connectionParams.SnmpV3AuthenticationMethodValues;
            SnmpV3IsEncryption = connectionParams.SnmpV3IsEncryption;
            SnmpV3EncryptionType = connectionParams.SnmpV3EncryptionType;
            CommandCenterPassword = connectionParams.CommandCenterPassword;
            SystemFirmwareVersion = connectionParams.SystemFirmwareVersion;
            IsLocalDeviceAgent = connectionParams.IsLocalDeviceAgent;
            IsNewPasswordSet = connectionParams.IsNewPasswordSet;
        }

        /// <summary>
        /// The model name that selects the device controller: the base model when it is known,
        /// otherwise the reported model.
        /// </summary>
        public string GetModelName()
        {
            return string.IsNullOrEmpty(BaseModelName) ? ModelName : BaseModelName;
        }

        /// <summary>
        /// Shallow copy, like <see cref="DeviceConnectionParams.Clone"/>.
        /// </summary>
        public new DeviceAdaptorParams Clone()
        {
            return (DeviceAdaptorParams)MemberwiseClone();
        }
    }
}
