using System.Collections.Generic;

using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Converts property name to db column name
    /// </summary>
    public class PropertyToDbColumnConverter
    {
        /// <summary>
        /// the column mapping
        /// </summary>
        public static readonly Dictionary<DevicePropertiesEnum, string> Map = new Dictionary<DevicePropertiesEnum, string>()
                                                                                  {
                                                                                      { DevicePropertiesEnum.Description, "description" },
                                                                                      { DevicePropertiesEnum.SerialNumber, "serial_number" },
                                                                                      { DevicePropertiesEnum.IpAddress, "ip_address" },
                                                                                      { DevicePropertiesEnum.ModelName, "model_name" },
                                                                                      { DevicePropertiesEnum.BrandName, "brand_name" },
                                                                                      { DevicePropertiesEnum.TcpIpPort, "tcp_ip_port" },
                                                                                      { DevicePropertiesEnum.SnmpTimeout, "snmp_timeout" },
                                                                                      { DevicePropertiesEnum.SnmpRetries, "snmp_retries" },
                                                                                      { DevicePropertiesEnum.UseSnmpV12, "use_snmpv1_v2" },
                                                                                      { DevicePropertiesEnum.IsUseSSL, "is_use_ssl" },
                                                                                      { DevicePropertiesEnum.LoginType, "login_type" },
                                                                                      { DevicePropertiesEnum.ReadCommunity, "read_community" },
                                                                                      { DevicePropertiesEnum.WriteCommunity, "write_community" },
                                                                                      { DevicePropertiesEnum.UserName, "username" },
                                                                                      { DevicePropertiesEnum.Password, "password" },
                                                                                      { DevicePropertiesEnum.SnmpV3UserName, "v3_username" },
                                                                                      { DevicePropertiesEnum.SnmpV3Password, "v3_password" },
                                                                                      { DevicePropertiesEnum.SnmpV3PrivacyPassword, "v3_privacy_password" },
                                                                                      { DevicePropertiesEnum.SnmpV3Authentication, "v3_authentication" },
                                                                                      { DevicePropertiesEnum.SnmpV3AuthenticationMethod, "v3_authentication_method" },
                                                                                      { DevicePropertiesEnum.SnmpV3IsEncryption, "v3_is_encription" },
                                                                                      { DevicePropertiesEnum.SnmpV3EncryptionType, "v3_encription_type" },
                                                                                      { DevicePropertiesEnum.CommandCenterPassword, "command_center_password" },
                                                                                      { DevicePropertiesEnum.BaseModelName, "base_model_name" },
                                                                                      { DevicePropertiesEnum.SysDescription, "sys_description" },
                                                                                  };
    }
}
