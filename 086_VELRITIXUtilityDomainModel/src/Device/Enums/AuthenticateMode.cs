/*
 * Lists authentication modes. Off, Local and Network are 0 to 2 and each has several aliases; the
 * other members take 3, 4, 11 and 12, and 5 to 10 have no name.
 */
namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum AuthenticateMode
{
    Off = 0,
    Local, // 1
    Network,
    // Members the callers use.
    adminAuth = 3,
    externalServerAuth = 4,
    LocalAuth = Local,
    LocalAuthentication = Local,
    NetworkAuth = Network,
    NetworkAuthentication = Network,
    NoAuthencation = Off,
    None = Off,
    NOT_APPLICABLE = 11,
    userAuth = 12,
    LOCAL = Local,
    NETWORK = Network // 2
}
