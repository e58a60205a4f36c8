/*
 * Builds a sample request that sets device properties. It combines two new tags with a full set of
 * connection parameters: TCP port 9100, SNMP v1/v2 communities, timeout and retries, SNMP v3 user,
 * protocols and passwords, and login and command center credentials.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public class SetDevicePropertiesExample : IProvideExamples
{
    public object GetExamples()
    {
        // SNMP v1/v2 is enabled while the v3, SSL and encryption flags are false.
        // AuthenticationType is default(AuthenticateModeValues), the enum's zero value.
        // IsNewPasswordSet is a freshly constructed NewPasswordSet, and DeviceIds is an empty
        // array rather than null.
        return new SetDevicePropertiesRequest
        {
            Tags = new DeviceTags
            {
                Tags = new List<string>
                {
                    "New tag 1",
                    "New tag 2",
                },
            },
            ConnectionParams = new UpdateDeviceConnectionParams
            {
                TcpPort = 9100,
                IsUseSnmpv1v2 = true,
                SnmpTimeout = 10,
                SnmpV3Authentycation = false,
                SnmpV3EncryptionType = PrivProtocol.AES,
                SnmpV3IsEncryption = false,
                SnmpV3Password = "~~~uv/n0PGYJImpe/gGzUlbT58K5Od2UG5X5EDBDMWbYsyVy8=```",
                SnmpV3PrivacyPassword = "~~~uv/n0PGYJImpe/gGzUlbT58K5Od2UG5X5EDBDMWbYsyVy8=```",
                SnmpV3UserName = "Admin",
                WriteCommunity = "public",
                AuthenticationType = default(AuthenticateModeValues),
                CommandCenterPassword = "~~~uv/lCepuxIjrNQjQQWlBbPFYA==```",
                IsUseSSL = false,
                LoginUserName = "Admin",
                LoginPassword = "~~~uv/EH7QLE22fL5K1QsZYYqn3A==```",
                SnmpRetries = 0,
                ReadCommunity = "public",
                IsUseSnmpv3 = false,
                SnmpV3AuthentycationMethod = AuthProtocol.SHA,
                SnmpV3ContextName = string.Empty,
                IsNewPasswordSet = new NewPasswordSet(),
            },
            DeviceIds = Array.Empty<string>(),
        };
    }
}
