/*
 * Carries one download count, and the base constructor tags every instance with
 * DataModelType.MsteInformation.
 */
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class MsteInformation : CollectorInfo
    {
        public MsteInformation() : base(DataModelType.MsteInformation)
        {
        }
       
        public int DownloadedCount { get; set; }
    }
}
