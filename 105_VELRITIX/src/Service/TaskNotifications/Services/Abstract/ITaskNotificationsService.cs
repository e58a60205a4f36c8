/*
 * Declares an asynchronous notification call for a user, keyed by task id.
 */
using System.Threading.Tasks;

namespace VELRITIX.Service.TaskNotifications.Services.Abstract
{
    public interface ITaskNotificationsService
    {
        Task NotifyUser(int taskId);
    }
}
