/*
 * Defines the operations NotificationTemplatesController relies on: synchronous reads and
 * asynchronous writes. The controller returns CreateTemplate's result as the new id and
 * UpdateTemplate's result as the affected-row count.
 */
using VELRITIX.Utility.DomainModel.Notifications.Device;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VELRITIX.Service.Notifications.Services.Abstract
{
    public interface INotificationTemplatesService
    {
        IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates();

        DeviceNotificationTemplate GetTemplate(int id);
        Task<int> CreateTemplate(DeviceNotificationTemplate notification);
        Task<int> UpdateTemplate(DeviceNotificationTemplate notification);

        Task DeleteTemplate(int id);
        Task EnableTemplate(int id, bool enabled);
    }
}
