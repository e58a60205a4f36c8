namespace NetGW.Utility.DomainModel.DeviceRegistration.Enums
{
    /// <summary>
    /// Outcome of registering a device with the cloud; only Ok counts as registered.
    /// </summary>
    public enum RegistrationResult
    {
        Ok
    }
}
