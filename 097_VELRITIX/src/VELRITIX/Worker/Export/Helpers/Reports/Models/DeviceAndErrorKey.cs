/*
 * Key that pairs a device with an out-of-service reason. Two keys are equal when the device IDs
 * and the reasons match, even if they hold different ReportDeviceInfo objects.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models
{
    using Utility.DomainModel.Reports;
    using Utility.DomainModel.Reports.Enums;

    internal class DeviceAndErrorKey
    {
        public DeviceAndErrorKey(ReportDeviceInfo device, GeneralOutOfServiceReason errorStatus)
        {
            Device      = device;
            ErrorStatus = errorStatus;
        }

        public ReportDeviceInfo             Device      { get; }
        public GeneralOutOfServiceReason    ErrorStatus { get; }

        public override bool Equals(object obj)
        {
            var key = (DeviceAndErrorKey)obj;

            return Device.DeviceId == key.Device.DeviceId && ErrorStatus == key.ErrorStatus;
        }

        /// <summary>
        /// The device ID hash and the reason hash get different multipliers. Keys that Equals
        /// treats as equal therefore hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Device.DeviceId.GetHashCode() * 5 + ErrorStatus.GetHashCode() * 7;
        }
    }
}
