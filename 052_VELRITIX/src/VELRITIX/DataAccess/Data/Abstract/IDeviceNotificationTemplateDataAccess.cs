/*
 * Declares storage for device notification templates: paged and full listings, a count, reading,
 * adding and deleting templates, reading a template's tasks and creation time, and bulk renaming.
 */
using System;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface IDeviceNotificationTemplateDataAccess
    {
        IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates(NotificationPageFilter filter);

        IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates();

        int GetTemplatesCount();

        DeviceNotificationTemplate GetTemplate(int id);

        /// <summary>
        /// Returns an int, which is the same type as the id that GetTemplate and GetTasks take.
        /// </summary>
        int AddTemplate(DeviceNotificationTemplate template);

        void DeleteTemplates(IReadOnlyCollection<int> ids);

        IReadOnlyCollection<DeviceNotificationTask> GetTasks(int id);

        DateTime GetCreateTime(int id);

        /// <summary>
        /// Renaming takes an int-to-string map of the same shape that
        /// GetDeviceNotificationTemplateNames returns.
        /// </summary>
        void UpdateNotificationTemplateNames(IDictionary<int, string> notificationTemplateNames);

        IDictionary<int, string> GetDeviceNotificationTemplateNames(IEnumerable<int> templateIds);
    }
}
