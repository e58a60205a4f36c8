/*
 * Carries one EventTracking row as ConvertEventTrackings maps it, with its value column text and
 * the device property as a TrackedProperty.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

using System;

namespace VELRITIX.DataAccess.Data.Rule.Model
{
    public class EventTrackingInfo
    {
        #region Properties

        public int eventTackingId { get; set; }

        public TrackedProperty deviceProperty { get; set; }

        public string deviceId { get; set; }

        public string jsonValue { get; set; }

        public DateTime eventTime { get; set; }

        #endregion
    }
}
