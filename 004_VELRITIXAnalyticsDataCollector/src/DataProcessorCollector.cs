/*
 * Gathers several analytics models into one DataCollectorInfo by creating a collector for each
 * requested type, in array order. Each collector receives the accumulated model and the shared
 * FromTime, and returns the model that is passed on to the next. An empty array yields a fresh,
 * empty model.
 */
using OBROVIK.Analytics.DataCollector.Abstract;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector
{
    using System;

    public class DataProcessorCollector : IDataProcessCollector
    {
        public DataCollectorInfo GetDataCollectionModels(DataModelType[] dataModelTypes, DateTime? FromTime)
        {
            DataCollectorInfo model = new DataCollectorInfo();
          
            foreach (var type in dataModelTypes)
            {
                var collectorFactory = new DataCollectorFactory();
                model = collectorFactory.CreateCollector(type).
                     GetAnalyticsInformation(FromTime,
                     model);
            }
            return model;
        }
    }
}
