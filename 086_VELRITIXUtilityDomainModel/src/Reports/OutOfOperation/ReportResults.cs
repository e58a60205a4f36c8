/*
 * Out-of-operation report results: per-device rows pairing one device's identifying data with one
 * out-of-service reason and its total duration, per-reason totals with a device count, and a
 * report object grouping both with details and a unique-device count. Rows copy their values at
 * construction and are read-only afterward.
 */
namespace VELRITIX.Utility.DomainModel.Reports.OutOfOperation
{
    using System.Collections.Generic;
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Reports.Enums;

    public class OutOfOperationDurationByDeviceErrorStatus
    {
        /// <summary>
        /// Copies identity fields out of deviceInfo, renaming DeviceTags to Tag and Location to
        /// SysLocation; deviceInfo must not be null or the first read throws.
        /// </summary>
        public OutOfOperationDurationByDeviceErrorStatus(ReportDeviceInfo deviceInfo, GeneralOutOfServiceReason errorStatus, int duration)
        {
            this.DeviceId = deviceInfo.DeviceId;
            this.ModelName = deviceInfo.ModelName;
            this.IpAddress = deviceInfo.IpAddress;
            this.SerialNumber = deviceInfo.SerialNumber;
            this.Tag = deviceInfo.DeviceTags;
            this.SysLocation = deviceInfo.Location;
            this.HostName = deviceInfo.HostName;
            this.ErrorStatus = errorStatus;
            this.TotalDuration = duration;
        }

        public string DeviceId { get; private set; }

        public string ModelName { get; private set; }

        public DeviceAgentInformation IpAddress { get; private set; }

        public string SerialNumber { get; private set; }

        public string HostName { get; private set; }

        public string Tag { get; private set; }

        public string SysLocation { get; private set; }

        public GeneralOutOfServiceReason ErrorStatus { get; private set; }

        public int TotalDuration { get; private set; }
    }

    public class OutOfOperationDurationByErrorStatus
    {
        /// <summary>
        /// Each call produces one total per reason, with numberOfDevices counting the devices that
        /// had that reason.
        /// </summary>
        public OutOfOperationDurationByErrorStatus(GeneralOutOfServiceReason errorStatus, int numberOfDevices, int totalDuration)
        {
            this.ErrorStatus = errorStatus;
            this.NumberOfDevices = numberOfDevices;
            this.TotalDuration = totalDuration;
        }

        public GeneralOutOfServiceReason ErrorStatus { get; private set; }

        public int NumberOfDevices { get; private set; }

        public int TotalDuration { get; private set; }
    }

    public class OutOfOperationReport
    {
        public IEnumerable<OutOfOperationDurationByDeviceErrorStatus> DurationByDeviceError { get; set; }

        public List<OutOfOperationDetails> Details { get; set; }

        public IEnumerable<OutOfOperationDurationByErrorStatus> DurationByErrorStatus { get; set; }

        /// <summary>
        /// Set separately from the collections above, so it is not recomputed from them.
        /// </summary>
        public int ErrorUniqueDevicesCount { get; set; }
    }
}
