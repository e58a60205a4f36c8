/*
 * Describes one stored analytics row: its id, JSON payload and type, the affinity-mask bits set so
 * far, and a long timestamp value.
 */
using VELRITIX.DataAccess.Data.Analytics.Model.Enum;

namespace VELRITIX.DataAccess.Data.Analytics.Model
{
    public class DataStorageModel
    {
        public int StorageModelId { get; set; }

        public string DataModelJson { get; set; }

        public DataModelType DataModelType { get; set; }

        public long CurrentAffinityMask { get; set; }

        public long DataTimestamp { get; set; }
    }
}
