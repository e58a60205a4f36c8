/*
 * Pairs a device identifier with its auto-NIC-change flag and its adaptor parameters.
 */
namespace VELRITIX.Utility.DomainModel.Device
{
    public class ExistingDeviceInfo
    {
        public string DeviceId { get; set; }
        public bool ProhibitAutoNicChange { get; set; }

        public DeviceAdaptorParams AdaptorParams { get; set; }
    }
}
