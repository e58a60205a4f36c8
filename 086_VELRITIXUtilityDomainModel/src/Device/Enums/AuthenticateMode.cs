namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum AuthenticateMode
{
    /// <summary>
    /// These are the numeric values that the AuthenticateModeValues comments refer to.
    /// </summary>
    Off = 0,
    Local, // 1
    Network // 2
}
