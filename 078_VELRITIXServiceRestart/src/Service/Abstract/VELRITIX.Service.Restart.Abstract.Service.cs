/*
 * Defines the restart service contract: definitions are converted into a ScheduleTaskRequest,
 * either from device definitions or scoped by a view id, and that request is then scheduled or
 * used to edit or resubmit an existing task.
 */
using VELRITIX.Utility.DomainModel.Restart;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.IO;
using System.Threading.Tasks;

namespace VELRITIX.Service.Restart.Service.Abstract
{
    public interface IRestartService
    {
        ScheduleTaskRequest ConvertToScheduleTaskRequest(RestartDevicesDefinitions definitions);

        ScheduleTaskRequest ConvertToScheduleTaskRequest(int viewId, RestartDefinitions definitions);

        Task<int> ScheduleRestart(ScheduleTaskRequest scheduleTaskRequest);

        Task<int> EditOrResubmitScheduledTask(int taskId, ScheduleTaskRequest scheduleTaskRequest);

        /// <summary>
        /// Device restart templates go both ways: an uploaded form file is read into a RestartType,
        /// and a RestartType is written out as a stream.
        /// </summary>
        RestartType LoadDeviceRestartTemplate(IFormFile file);

        Stream SaveDeviceRestartTemplate(RestartType type);
    }
}
