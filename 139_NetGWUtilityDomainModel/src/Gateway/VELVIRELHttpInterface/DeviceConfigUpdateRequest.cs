namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// Asks the cloud to apply configuration changes to devices.
    /// </summary>
    public class DeviceConfigUpdateRequest
    {
        public DeviceConfigUpdate UpdateList { get; set; }
    }
}
