/*
 * Analytics payload tagged DataModelType.HyPAS, holding four long counts: installation,
 * activation, installation together with activation, and deactivation.
 */
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class HyPASInformation : CollectorInfo
    {
        public HyPASInformation() : base(DataModelType.HyPAS)
        {
        }

        public long InstallationCount { get; set; }

        public long ActivationCount { get; set; }

        public long InstallAndActivateCount { get; set; }

        public long DeactivationCount { get; set; }
    }
}
