/*
 * Analytics payload tagged DataModelType.SmartDiscovery, holding the SmartDiscoveryJobInfo
 * sequence that SmartDiscoveryCollector obtains for the requested start time.
 */
using OBROVIK.Analytics.DataModel;
using System.Collections.Generic;
using VELRITIX.DataAccess.Data.SmartDiscovery.Models;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class SmartDiscoveryInformation : CollectorInfo
    {
        public SmartDiscoveryInformation() : base(DataModelType.SmartDiscovery)
        {
        }

        public IEnumerable<SmartDiscoveryJobInfo> SmartDiscoveryJobs { get; set; }
    }
}
