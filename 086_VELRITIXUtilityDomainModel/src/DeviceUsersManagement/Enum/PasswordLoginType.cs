using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum
{
    /// <summary>
    /// [EnumMember] without a Value serializes each member by its name, so renaming a member
    /// changes the serialized form.
    /// </summary>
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
        UsePIN = 3
    }
}
