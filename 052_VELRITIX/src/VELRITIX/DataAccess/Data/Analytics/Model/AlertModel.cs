/*
 * Holds one device alert: the device, a numeric code, a start time, and an end time that may be
 * null.
 */
using System;

namespace VELRITIX.DataAccess.Data.Analytics.Model
{
    public class AlertModel
    {
        public string DeviceId { get; set; }

        public int AlertCode { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }
}
