using OBROVIK.Utility.Notifications.Models;

namespace VELRITIX.Service.DeviceUsersManagement.Controllers
{
  public partial class DeviceUserNotificationController
  {
    /// <summary>
    /// The export-users result goes out through the common task message, under its own key.
    /// </summary>
    private string BuildExportUsersMessage(BuildMessageRequest buildMessageRequest)
    {
      OperationName = "MAILNOTIFY_TASK_EXPORT_USERS";
      return base.BuildNotificationMessage(buildMessageRequest);
    }
  }
}
