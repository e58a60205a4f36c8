/*
 * Holds a device's alert flag value from the alert queries. Each converter fills only some of its
 * properties, and the rest keep their defaults.
 */
using System;

using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.DataAccess.Data.Rule.Model
{
    public class DeviceAlerts
    {
        #region properties

        public string DeviceId { get; set; }

        public int Alerts { get; set; }

        public DateTime DateTime { get; set; }

        public TrackedProperty Type { get; set; }

        #endregion
    }
}
