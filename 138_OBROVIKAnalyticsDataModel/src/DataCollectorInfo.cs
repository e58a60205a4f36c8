using System.Collections.Generic;

namespace OBROVIK.Analytics.DataModel
{
    /// <summary>
    /// Analytics data gathered in one run: each collector adds its entries to the same instance.
    /// </summary>
    public class DataCollectorInfo
    {
        /// <summary>
        /// The entries added by each collector in turn; starts empty.
        /// </summary>
        public List<CollectorInfo> CollectedInformation { get; set; } = new List<CollectorInfo>();
    }
}
