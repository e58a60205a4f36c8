namespace VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums
{
    /// <summary>
    /// Types of log in by IC card.
    /// </summary>
    public enum ICcardLoginTypes
    {
        /// <summary>
        /// The off/on states appear twice as OFF/False and ON/True with separate values; keep each
        /// explicit number unchanged.
        /// </summary>
        OFF = 0,
        False = 1,
        ON = 2,
        True = 3,
        USE_PASSWORD = 4,
        USE_PIN = 5,
        None,
        Plain,
        LdapOrPlain,
        LdapAndPlain,
        LocalAuthenticationPin
    }
}
