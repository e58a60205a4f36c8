/*
 * Contract each analytics collector implements: fill a shared DataCollectorInfo model from an
 * optional start time.
 */
using OBROVIK.Analytics.DataModel;
using System;

namespace VELRITIX.Analytics.DataCollector.Abstract
{
    public interface IAnalyticsDataCollector
    {
        DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null);
    }
}
