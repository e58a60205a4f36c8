/*
 * Builds notification message text for device-user operations by extending the shared notification
 * controller. The base controller asks for a message for each finished operation, and this class
 * chooses a builder by operation type. Only user export is handled.
 */
using VELRITIX.Service.DeviceUsers.Activation;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.AddressBook;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Server;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Tasks;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Helpers;
using OBROVIK.Utility.Notifications.Models;
using System;

namespace VELRITIX.Service.DeviceUsersManagement.Controllers
{
  [ApplicationRoute(typeof(DeviceUsersDescriptor))]
  [UnhandledExceptionFilter(typeof(DeviceUserNotificationController))]
  public partial class DeviceUserNotificationController : NotificationController<DeviceUserNotificationController>
  {
    /// <summary>
    /// The logger is passed to the base notification controller, which owns it.
    /// </summary>
    public DeviceUserNotificationController(ILogger<DeviceUserNotificationController> logger) : base(logger)
    {
    }

    /// <summary>
    /// Dispatches on the operation type of the result being reported.
    /// </summary>
    protected override string BuildNotificationMessage(BuildMessageRequest buildMessageRequest)
    {
      switch (buildMessageRequest.OperationResult.OperationType)
      {
        case OperationType.ExportUsers:
          return this.BuildExportUsersMessage(buildMessageRequest);
        // Any other operation type throws InvalidOperationException whose message is the type's
        // name, so adding a notifying operation requires a new case here.
        default:
          throw new InvalidOperationException(buildMessageRequest.OperationResult.OperationType.ToString());
      }
    }
  }
}
