using System.ComponentModel;

namespace VELRITIX.Utility.DomainModel.Gateway
{
    /// <summary>
    /// This enum has a single member, Monitor, which is 0.
    /// </summary>
    public enum ConnectionMode
    {
        Monitor,
        // Members the callers use.
        Online
    }

    /// <summary>
    /// The members are numbered implicitly: REGISTERED is 0 and is therefore the default.
    /// </summary>
    public enum GatewayRegsitrationStatus
    {
        REGISTERED,
        NOT_REGISTERED,
        // Members the callers use.
        NotRegistered = NOT_REGISTERED,
        Registered = REGISTERED
    }

    /// <summary>
    /// NONE is 0 and is the default, ahead of ONLINE and OFFLINE.
    /// </summary>
    public enum GatewayConnectionStatus
    {
        NONE,
        ONLINE,
        OFFLINE,
        // Members the callers use.
        Connected,
        NotConnected,
        NotReachable
    }

    /// <summary>
    /// FULL is 0 and is therefore the default mode.
    /// </summary>
    public enum DeviceRegistrationMode
    {
        FULL,
        PARTIAL,
        // Members the callers use.
        HYBRID,
        TETHERED,
        Full = FULL
    }

    /// <summary>
    /// The Description attribute holds the hyphenated text, which differs from the member name.
    /// </summary>
    public enum TokenInfoCode
    {
        [Description("password-expiring")]
        passwordexpiring
    }
    
    /// <summary>
    /// Member names are lowercase, so ToString gives the lowercase form.
    /// </summary>
    public enum TokenGrantType
    {
        password,
        code,
        refresh,
        // Members the callers use.
        refresh_token
    }
}
