/*
 * Fetches MSTE details from the IDataCollector resolved through the IoC container, adds them to
 * the caller's DataCollectorInfo and returns that same model.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.Ioc;
using System;

namespace VELRITIX.Analytics.DataCollector.MSTE
{
    public class MsteInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            // The collector is looked up anew on each call rather than held in a field.
            MsteInformation collectorInfo = IoC.Instance().Get<IDataCollector>().GetMsteInfo();

            model.CollectedInformation.Add(collectorInfo);

            return model;
        }
    }
}
