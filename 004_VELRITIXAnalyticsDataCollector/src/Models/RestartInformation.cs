/*
 * Analytics payload tagged DataModelType.Restart; RestartCollector fills DevicesInfo with a
 * restart-task count per device id.
 */
using System.Collections.Generic;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class RestartInformation : CollectorInfo
    {
        public RestartInformation() : base(DataModelType.Restart)
        {
        }

        public Dictionary<string, long> DevicesInfo { get; set; }
    }
}
