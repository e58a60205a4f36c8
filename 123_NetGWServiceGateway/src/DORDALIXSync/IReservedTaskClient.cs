/*
 * Async contract for reserved tasks: fetch a ReservedTaskResponse, fetch one ReservedTask by its
 * id, and post a list of ReservedTaskProgress entries under one task id.
 */
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using NetGW.Utility.DomainModel.ReservedTasks;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using NetGW.Utility.DomainModel.ReservedTasks;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.DORDALIXSync
{
    public interface IReservedTaskClient
    {
        Task<ReservedTaskResponse> PullReservedTasks();

        Task<ReservedTask> PullReservedTask(string taskId);

        Task PostReservedTaskProgress(string reservedTaskId, List<ReservedTaskProgress> progresses);
    }
}
