/*
 * Turns the per-task rows created since FromTime, taken from IDataCollector, into
 * TaskGeneralInformation entries. One entry per task row is appended to the model's
 * CollectedInformation, and the same model is returned so DataProcessorCollector can hand it to
 * the next collector.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.Ioc;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Analytics.DataCollector.Task
{
    public class TaskGeneralInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var tasks = IoC.Instance().Get<IDataCollector>().GetTaskGeneralInfoDataCollector(FromTime);
            // The projection is materialised with ToList, so the data-access query runs once
            // before any entry is added.
            var result = tasks.Select(x => new TaskGeneralInformation()
            {
                TaskId = x.taskId,
                DeviceCount = x.deviceCount,
                StartTime = x.startTime,
                FinishTime = x.finishTime,
                Operations = x.operation
            }).ToList();

            foreach (var info in result)
            {
                model.CollectedInformation.Add(info);
            }

            return model;
        }
    }
}
