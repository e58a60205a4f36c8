namespace VELRITIX.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Security of a wireless connection: the authentication and the encryption in use (PSK or
    /// EAP). No stored data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum WirelessInfoSecurity
    {
        None,
        Wep,
        WepUsed,
        AesUsed,
        AesUsedEap,
        AesAndTkip,
        AesAndTkipEap,
        TkipAes,
        TkipAesEap,
        Wpa2AesPsk,
        Wpa2AesEap,
        Wpa2TkipPsk,
        Wpa2TkipEap,
        Wpa2AutoPsk,
        Wpa2AutoEap
    }
}
