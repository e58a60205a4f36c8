/*
 * Device post modes, numbered 0 to 5; UpdateOnly is the zero default.
 */
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication;

public enum PostDeviceMode
{
    UpdateOnly = 0,
    Partial = 1,
    Full = 2,
    Delete = 3,
    // Members the callers use.
    ReplaceDevices = 4,
    Unregist = 5
}
