/*
 * Gathers polling analytics from the IDataCollector resolved through IoC: device polling jobs,
 * polling settings per category, polling-related tasks and device activity ratings. These are
 * packed into one PollingInformation that is appended to model.CollectedInformation. FromTime is
 * not read, so each call reports the full current data. The model argument must be non-null
 * despite its null default.
 */
using System;
using System.Linq;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.Analytics.DataCollector.Models;
using System.Collections.Generic;

namespace VELRITIX.Analytics.DataCollector.Polling
{
    public class PollingInfoCollector : IAnalyticsDataCollector
    {
        #region public Region

        /// <summary>
        /// Implementation to collect polling information
        /// </summary>
        /// <param name="FromTime">Start time </param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            var pollingInformation = new PollingInformation();

            var devicepollingJobs = dataCollector.GetPollingJobs();

            // A null job sequence becomes an empty list so PollingJobs is never null; the other
            // three values are stored exactly as returned, null included.
            if (devicepollingJobs == null)
            {
                pollingInformation.PollingJobs = new List<PollingJob>();
            }
            else
            {
                // ToList materializes the jobs, so the payload does not hold a deferred query over
                // the data source.
                pollingInformation.PollingJobs = devicepollingJobs.ToList();
            }

            pollingInformation.PollingSettings = dataCollector.GetPollingSettings();
            pollingInformation.PollingTasks = dataCollector.GetPoolingRelatedTasks();
            pollingInformation.DeviceActivityRating = dataCollector.GetDeviceActivityRatings();
            model.CollectedInformation.Add(pollingInformation);
            return model;
        }
        #endregion
    }
}
