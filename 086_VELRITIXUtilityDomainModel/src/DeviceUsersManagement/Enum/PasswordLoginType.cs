/*
 * Password login modes, serialized by data contract as passwordLoginType; only Off, On,
 * UsePassword and UsePIN carry EnumMember, so only those four values can pass through
 * DataContractSerializer, and the upper-case names alias them.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum
{
    [DataContract(Name = "passwordLoginType")]
    public enum PasswordLoginType
    {
        [EnumMember]
        Off = 0,

        [EnumMember]
        On = 1,

        [EnumMember]
        UsePassword = 2,

        [EnumMember]
        UsePIN = 3,
        // Members the callers use.
        EncryptionKey = 4,
        FixedPhrase = 5,
        IntegratedCircuitCard = 6,
        MachinePassword = 7,
        OFF = Off,
        ON = On,
        USE_PASSWORD = UsePassword,
        USE_PIN = UsePIN,
        // Members the first-commit tests name.
        LocalThenNetwork = 8
    }
}
