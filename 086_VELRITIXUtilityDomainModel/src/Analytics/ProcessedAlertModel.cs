/*
 * Records one decoded alert on a device, with its detection time and an optional resolution time.
 * It also keeps uptime, total pages and device status at each of those two points. Every
 * resolution-side value is nullable, while the detection-side values are non-nullable and always
 * hold a value.
 */
using System;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Analytics
{
    public class ProcessedAlertModel
    {
        public string DeviceId { get; set; } = null!;

        public DecodedAlert Alert { get; set; }

        public DateTime Detected { get; set; }

        /// <summary>
        /// Nullable, like each other WhenResolved member, so a record can exist without any
        /// resolution values.
        /// </summary>
        public DateTime? Resolved { get; set; }

        public int SysUpTimeWhenDetected { get; set; }

        public int? SysUpTimeWhenResolved { get; set; }

        public long TotalPagesWhenDetected { get; set; }

        public long? TotalPagesWhenResolved { get; set; }

        public DeviceStatus DeviceStatusWhenDetected { get; set; }

        public DeviceStatus? DeviceStatusWhenResolved { get; set; }

        public int PollingEntriesCount { get; set; }

        public bool IsAdjusted { get; set; }

        public int QualityRating { get; set; }

        public int Weight { get; set; }
    }
}
