namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Setting categories a device supports. No caller names a member yet.
    /// </summary>
    public enum SettingCategoryInformationType
    {
    }
}
