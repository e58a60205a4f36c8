/*
 * Gives access to a device's simple login keys and schedules their refresh. The refresh goes
 * through the task manager as a background model-refresh task. The stored key values are read
 * directly from device-user data access.
 */
using VELRITIX.DataAccess.Data.DeviceUserManagement.Abstract;
using VELRITIX.Service.DeviceUsers.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.DeviceUsers.Services
{
  public class DeviceSimpleLoginKeyService : IDeviceSimpleLoginKeyService
  {
    /// <summary>
    /// Both dependencies are Lazy, so the IoC lookup happens on first use, not at construction.
    /// </summary>
    private readonly Lazy<ITaskManagerClient> taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();
    private readonly Lazy<IDeviceUsersDataAccess> deviceUsersDataAccess = IoC.Instance().GetLazy<IDeviceUsersDataAccess>();

    private ITaskManagerClient TaskManagerClient => this.taskManagerClient.Value;

    private IDeviceUsersDataAccess DeviceUsersDataAccess => this.deviceUsersDataAccess.Value;

    /// <summary>
    /// Builds a refresh-model request for the RefreshSimpleLoginKeys operation and sets CreatedBy
    /// explicitly. It awaits the task manager, whose returned id is wrapped, so this path never
    /// returns null. Scheduling failures propagate to the caller.
    /// </summary>
    public async Task<int?> CreateRefreshSimpleKeysTask(string deviceId, string createdByUserLogin)
    {
      ScheduleTaskRequest scheduleTaskRequest = ScheduleTaskRequestHelper.CreateRefreshModelTask(deviceId, OperationType.RefreshSimpleLoginKeys, createdByUserLogin);
      scheduleTaskRequest.CreatedBy = createdByUserLogin;
      return new int?(await this.TaskManagerClient.ScheduleTask(scheduleTaskRequest));
    }

    public IEnumerable<SimpleLoginValue> GetSimpleKeys(string deviceId)
    {
      return this.DeviceUsersDataAccess.GetSimpleLoginValues(deviceId);
    }
  }
}
