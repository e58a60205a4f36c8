using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

[DataContract(Name = "authenticateModeValues")]
public enum AuthenticateModeValues
{
    /// <summary>
    /// The numbers do not match AuthenticateMode: 0 here is Local (1 there) and 1 here is Off (0
    /// there), so a plain cast between the two enums gives the wrong mode.
    /// </summary>
    [EnumMember] LocalAuthentication = 0,      // Corresponds to HSDK AuthenticateMode::Local (Value = 1)
    Local = LocalAuthentication,
    [EnumMember] DeviceSetting = 1,
    // Members the callers use.
    Basic = 2,
    CommandCenter = 3,
    Default = 4,
    DevicePolicy = DeviceSetting,
    User = 6        // Corresponds to HSDK AuthenticateMode::Off (Value = 0)
}   
