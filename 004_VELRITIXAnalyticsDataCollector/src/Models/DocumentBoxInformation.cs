/*
 * Analytics payload tagged DataModelType.DocumentBox, filled by DocumentBoxInfoCollector with the
 * count of qualifying tasks and the merging options read from them.
 */
using OBROVIK.Analytics.DataModel;
using VELRITIX.Utility.DomainModel.AddressBook;
using System.Collections.Generic;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class DocumentBoxInformation : CollectorInfo
    {
        public DocumentBoxInformation() : base(DataModelType.DocumentBox)
        {
        }

        public long DocumentBoxUsedCount { get; set; }
        public List<MergingOptions> Preferences { get; set; }
    }
}
