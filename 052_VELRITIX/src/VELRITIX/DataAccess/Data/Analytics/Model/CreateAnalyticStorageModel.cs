/*
 * Carries a JSON payload and its type into CreateAnalyticStorageParams to insert a storage row.
 */
using VELRITIX.DataAccess.Data.Analytics.Model.Enum;

namespace VELRITIX.DataAccess.Data.Analytics.Model
{
    public class CreateAnalyticStorageModel
    {
        public string DataModelJson { get; set; }

        public DataModelType DataModelType { get; set; }
    }
}
