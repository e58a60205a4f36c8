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
    [EnumMember] DeviceSetting = 1,        // Corresponds to HSDK AuthenticateMode::Off (Value = 0)
}   
