/*
 * Holds one out-of-service record: a device, the reason, a start date and an integer duration,
 * with device details read through from the stored ReportDeviceInfo.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using System;

namespace VELRITIX.Utility.DomainModel.Reports.OutOfOperation
{
    public class OutOfOperationDetails
    {
        private readonly ReportDeviceInfo deviceInfo;

        public OutOfOperationDetails(ReportDeviceInfo deviceInfo, GeneralOutOfServiceReason error, DateTime startDate, int duration)
        {
            this.deviceInfo = deviceInfo;
            this.ErrorStatus = error;
            this.Date = startDate;
            this.Duration = duration;
        }

        public ReportDeviceInfo GetDevice()
        {
            return deviceInfo;
        }

        /// <summary>
        /// Each of these properties reads deviceInfo on every access, so a null device passed to
        /// the constructor throws NullReferenceException here rather than when the object is built.
        /// </summary>
        public string DeviceId => deviceInfo.DeviceId;

        public string ModelName => deviceInfo.ModelName;

        public DeviceAgentInformation IpAddress => deviceInfo.IpAddress;

        public string SerialNumber => deviceInfo.SerialNumber;

        public string? HostName => deviceInfo.HostName;

        public string? Tag => deviceInfo.DeviceTags;

        public string? SysLocation => deviceInfo.Location;

        public GeneralOutOfServiceReason ErrorStatus { get; private set; }

        public DateTime Date { get; private set; }

        public int Duration { get; private set; }
    }
}
