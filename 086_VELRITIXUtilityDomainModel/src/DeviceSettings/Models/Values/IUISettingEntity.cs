namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Screen description of one device setting (plain, complex, grid or advanced) as sent to the UI.
    /// </summary>
    public interface IUISettingEntity
    {
    }
}
