using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Device offline log information
    /// </summary>
    public class DeviceOfflineLog
    {
        /// <summary>
        /// Device serial number
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// IP Address of device
        /// </summary>
        public string IpAddress { get; set; }
        /// <summary>
        /// Model name of the device
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// Host name of the device
        /// </summary>
        public string HostName { get; set; }
        /// <summary>
        /// Date time of device offline
        /// </summary>
        public DateTime OfflineTime { get; set; }
        /// <summary>
        /// Date time of device online
        /// </summary>
        public DateTime? OnlineTime { get; set; }
        /// <summary>
        /// Device offline reason
        /// </summary>
        public OfflineReason OfflineReason { get; set; }
    }
}
