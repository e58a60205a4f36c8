using System.Collections.Generic;

namespace NetGW.DataAccess.Data.Gateway
{
    /// <summary>
    /// A task and, for device tasks, its operations grouped per device.
    /// </summary>
    public class CombinedTaskResult
    {
        public GatewayTaskResult taskResult { get; set; }

        public List<GroupedOperationDetailsDownload> deviceDetails { get; set; }
    }
}
