/*
 * Records document box use as a use count and a list of integer preference values. The list starts
 * empty, not null, when the object is built with new.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.DocumentBox
{
    [DataContract(Name = "documentBoxMaitenanceInformation")]
    public class DocumentBoxMaitenanceInformation
    {
        [DataMember(Name = "documentBoxUsedCount")]
        public long DocumentBoxUsedCount { get; set; }

        [DataMember(Name = "preferences")]
        public List<int> Preferences { get; set; } = new List<int>();
    }
}
