/*
 * Declares one asynchronous call that schedules a task and returns an int.
 */
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Utility.Communication.Clients.Abstract
{
    public interface IPollingManagerClient
    {
        Task<int> ScheduleTask(ScheduleTaskRequest request);
    }
}
