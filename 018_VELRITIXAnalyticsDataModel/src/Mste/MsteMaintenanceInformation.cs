/*
 * Carries one download count, serialized under the key countOfDownload.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Mste
{
    [DataContract(Name = "msteInformation")]
    public class MsteMaintenanceInformation
    {
        [DataMember(Name = "countOfDownload")]
        public int CountOfDownload { get; set; }
    }
}
