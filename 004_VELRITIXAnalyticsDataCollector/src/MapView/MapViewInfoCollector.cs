/*
 * Fetches map view counts from the IDataCollector resolved through the IoC container, appends them
 * to the caller's DataCollectorInfo and returns that same model.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.Ioc;
using System;

namespace VELRITIX.Analytics.DataCollector.MapView
{
    public class MapViewInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            MapViewInformation collectorInfo = IoC.Instance().Get<IDataCollector>().GetMapViewInfo();

            // The passed-in model is changed in place, so callers must supply a non-null one
            // despite the default.
            model.CollectedInformation.Add(collectorInfo);

            return model;
        }
    }
}
