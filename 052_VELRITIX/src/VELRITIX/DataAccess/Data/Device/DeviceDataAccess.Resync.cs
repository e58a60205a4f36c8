using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.DataAccess.Data.Device
{
    public partial class DeviceDataAccess
    {
        /// <summary>
        /// The job of each enabled persistent task that replicates settings onto a device, by
        /// device id; a later task replaces an earlier one.
        /// </summary>
        private const string SelectResyncJobsSql =
            @"SELECT o.""target"", t.""job_id""
              FROM ""Operations"" o
              JOIN ""Tasks"" t ON t.""task_id"" = o.""task_id""
              WHERE o.""target_type"" = @targetType
                AND o.""operation_type"" = @operationType
                AND t.""isPersistent"" = @isPersistent
                AND t.""isEnable"" = @isEnable
              ORDER BY t.""task_id""";

        /// <summary>
        /// Gives each device that a settings resync job keeps in step the id of that job, through
        /// setValue; devices without such a job keep their value.
        /// </summary>
        private static void ApplyResyncValues<T>(IDbController dbController, IEnumerable<T> devices, Func<T, string> deviceIdOf, Action<T, string> setValue)
        {
            var parameters = new[]
            {
                dbController.CreateParameter("targetType", (int)TargetType.Device),
                dbController.CreateParameter("operationType", (int)OperationType.ReplicateDeviceSettings),
                dbController.CreateParameter("isPersistent", 1),
                dbController.CreateParameter("isEnable", 1)
            };

            var jobs = dbController.Select(SelectResyncJobsSql, parameters, ReadResyncJobs);

            foreach (var device in devices)
            {
                var deviceId = deviceIdOf(device);
                if (deviceId != null && jobs.TryGetValue(deviceId, out var jobId))
                {
                    setValue(device, jobId);
                }
            }
        }

        private static Dictionary<string, string> ReadResyncJobs(IDataReader reader)
        {
            var jobs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            while (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    jobs[reader.GetString(0)] = reader.IsDBNull(1) ? null : reader.GetString(1);
                }
            }

            return jobs;
        }
    }
}
