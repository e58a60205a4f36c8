namespace NetGW.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Questions asked of a <see cref="RegistrationType"/>.
    /// </summary>
    public static class RegistrationTypeExtensions
    {
        /// <summary>
        /// Whether the device is registered through a device agent; false when no type is known.
        /// </summary>
        public static bool IsDeviceAgent(this RegistrationType? registrationType)
        {
            return registrationType == RegistrationType.DeviceAgent;
        }
    }
}
