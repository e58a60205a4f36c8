namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// Answer to verifying a device settings secret key. No caller reads or sets a member of it,
    /// so none is declared here.
    /// </summary>
    public class SecretKeyResponse
    {
    }
}
