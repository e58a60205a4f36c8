/*
 * Pairs an optional status identifier string with an integer category as two plain settable
 * properties.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Utility.DomainModel.Alerts
{
    public class AlertStatusIdentifierCategory
    {
        public string? StatusIdentifier { get; set; }

        public int Category { get; set; }
    }
}
