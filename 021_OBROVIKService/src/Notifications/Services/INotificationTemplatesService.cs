namespace OBROVIK.Service.Notifications.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using VELRITIX.Utility.DomainModel.Notifications.Device;

    /// <summary>
    /// Template operations used by the controller. Create and update also schedule or remove tasks
    /// in the task manager.
    /// </summary>
    public interface INotificationTemplatesService
    {
        /// <summary>
        /// Gets the templates.
        /// </summary>
        IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates();

        /// <summary>
        /// Gets the template.
        /// </summary>
        /// <param name="id">The identifier.</param>
        DeviceNotificationTemplate GetTemplate(int id);

        /// <summary>
        /// Creates the template.
        /// </summary>
        /// <param name="notification">Device notification.</param>
        /// <returns>template id</returns>
        Task<int> CreateTemplate(DeviceNotificationTemplate notification);

        /// <summary>
        /// Updates the template. The affected template is completely overwritten by the submitted one.
        /// </summary>
        /// <param name="notification">Device notification.</param>
        /// <returns>template id</returns>
        Task<int> UpdateTemplate(DeviceNotificationTemplate notification);

        /// <summary>
        /// Deletes the template.
        /// </summary>
        /// <param name="id">The identifier.</param>
        Task DeleteTemplate(int id);

        /// <summary>
        /// Enables or disables the template.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="enabled">If set to <c>true</c>, template is enabled; otherwise disabled.</param>
        Task EnableTemplate(int id, bool enabled);
    }
}
