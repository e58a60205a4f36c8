using System;
using OBROVIK.Analytics.DataModel;

namespace OBROVIK.Analytics.DataCollector.Abstract
{
    /// <summary>
    /// Collects the analytics information of the requested data model types into one model.
    /// </summary>
    public interface IDataProcessCollector
    {
        /// <summary>
        /// Runs the collector of each type in turn; fromTime limits the information to what came
        /// after it, when given.
        /// </summary>
        DataCollectorInfo GetDataCollectionModels(DataModelType[] dataModelTypes, DateTime? fromTime);
    }
}
