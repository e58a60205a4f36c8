namespace NetGW.Utility.DomainModel.Gateway.Enum
{
    /// <summary>
    /// How devices found by the gateway are registered: with the user credentials or with the access code.
    /// </summary>
    public enum DeviceRegistrationMode
    {
        DiscoverWithCredentials,
        DiscoverWithAccessCode
    }
}
