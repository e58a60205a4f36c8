/*
 * Numbers device settings from 0 in declaration order, ending with SnmpV3PrivacyPassword at 24,
 * followed by the explicit values 25 to 27. Inserting a line before SnmpV3PrivacyPassword would
 * renumber every later implicit member and collide with LoginPassword.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

[DataContract(Name = "devicePropertiesEnum")]
public enum DevicePropertiesEnum
{
    Description = 0,

    IpAddress,

    ModelName,

    SerialNumber,

    BrandName,

    TcpIpPort,

    SnmpTimeout,

    SnmpRetries,

    UseSnmpV12,

    IsUseSSL,

    LoginType,

    ReadCommunity,

    WriteCommunity,

    UserName,

    Password,

    SnmpV3UserName,

    SnmpV3Password,

    SnmpV3Authentication,

    SnmpV3AuthenticationMethod,

    SnmpV3IsEncryption,

    SnmpV3EncryptionType,

    CommandCenterPassword,

    BaseModelName,

    SysDescription,

    SnmpV3PrivacyPassword,
    // Members the callers use.
    LoginPassword = 25,
    LoginUserName = 26,
    Vendor = 27
}
