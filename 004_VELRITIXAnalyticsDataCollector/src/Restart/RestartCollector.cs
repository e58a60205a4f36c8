/*
 * Counts, per device id, how many persistent Restart tasks reach that device. A device is reached
 * either when a task names it as a Device target or through a View target whose devices come from
 * GetDeviceIdsForView. Direct targets are counted first; view counts are then added to existing
 * entries or create new ones. The resulting RestartInformation is appended to
 * model.CollectedInformation.
 */
using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using System.Linq;
using VELRITIX.Analytics.DataCollector.Models;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Analytics.DataCollector.Restart
{
    public class RestartCollector : IAnalyticsDataCollector
    {
        #region public Region

        /// <summary>
        /// Implementation to collect restart device
        /// </summary>
        /// <param name="FromTime">Start time </param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            var restartModel = new RestartInformation();
            restartModel.DevicesInfo = new Dictionary<string, long>();

            // This is a deferred query, so each later Count re-enumerates the sequence returned by
            // GetAllPersistentTasks.
            IEnumerable<TaskListResult> allRestartTasks = dataCollector.GetAllPersistentTasks().Where(task => task.TaskType == TaskType.Restart);

            //Here Ids may be device service Id or siteId or viewId
            foreach (var device in allRestartTasks.Select(task => task.Targets).SelectMany(trgt => trgt).Where(targetType => targetType.TargetType == TargetType.Device).Distinct().ToList())
            {
                // Distinct may still yield the same Target string more than once, and this check
                // stops a duplicate-key Add.
                if (!restartModel.DevicesInfo.ContainsKey(device.Target))
                {
                    // Tasks are counted, not targets, and matching is on the Target string alone,
                    // whatever its TargetType; e.g. device "A" named in two tasks gets 2.
                    restartModel.DevicesInfo.Add(device.Target,
                        allRestartTasks.Where(task => task.Targets.Where(target => target.Target == device.Target).Any()).Count());
                }
            }

            var restartViewInformation = allRestartTasks.Select(task => task.Targets).SelectMany(trg => trg).Where(targetType => targetType.TargetType == TargetType.View ).Distinct().ToList();
            Dictionary<int, int> newRestartViewInfo = new Dictionary<int, int>();

            foreach (var view in restartViewInformation)
            {
                // Convert.ToInt32 turns the view Target string into a view id; a non-numeric
                // string throws FormatException.
                if (!newRestartViewInfo.ContainsKey(Convert.ToInt32(view.Target)))
                {
                    // Each view id maps to the number of tasks naming it; e.g. view 5 in three
                    // tasks maps to 3.
                    newRestartViewInfo.Add(
                        Convert.ToInt32(view.Target),
                        allRestartTasks.Where(task => task.Targets.Where(target => target.Target == view.Target).Any()).Count());
                }
            }

            foreach (var restartViewTarget in newRestartViewInfo)
            {
                // Every device in a targeted view gets that view's task count. E.g. device "A"
                // with 2 direct tasks, sitting in view 5 with 3 tasks, ends at 5, and a device in
                // two targeted views accumulates both counts.
                var devices = dataCollector.GetDeviceIdsForView(restartViewTarget.Key);

                foreach (string deviceId in devices)
                {
                    if (restartModel.DevicesInfo.ContainsKey(deviceId))
                        restartModel.DevicesInfo[deviceId] += restartViewTarget.Value;
                    else
                        restartModel.DevicesInfo.Add(deviceId, restartViewTarget.Value);
                }
            }

            model.CollectedInformation.Add(restartModel);
            return model;
        }
        #endregion
    }
}
