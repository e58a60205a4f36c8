namespace OBROVIK.Service.Notifications.Services
{
    using System.Collections.Generic;

    using OBROVIK.DataAccess.Data;
    using OBROVIK.DataAccess.Data.Abstract;
    using VELRITIX.DataAccess.Data.Abstract;
    using OBROVIK.Utility.Common;
    using OBROVIK.Utility.Common.UpdateDBLocalization;
    using OBROVIK.Utility.Common.UpdateDBLocalization.Abstract;
    using VELRITIX.Utility.DomainModel.Notifications.Device;
    using OBROVIK.Utility.Ioc;

    /// <summary>
    /// Refreshes the stored names of predefined notification templates after a locale change.
    /// Record ids 1 to 4 map to the resource keys below.
    /// </summary>
    public class UpdatePredefinedNotificationsScenarioStrategy : UpdateLocalizationScenarioStrategy<string>
    {
        private IDeviceNotificationTemplateDataAccess notificationDataAccess => this.lazyNotificationDataAccess.Value;

        private readonly System.Lazy<IDeviceNotificationTemplateDataAccess> lazyNotificationDataAccess = IoC.Instance().GetLazy<IDeviceNotificationTemplateDataAccess>();

        /// <summary>
        /// The key is the predefined template's record id, and the value is its localization
        /// resource key.
        /// </summary>
        public UpdatePredefinedNotificationsScenarioStrategy()
        {
            LocalizationKeys.Add(1, "LBL_NOTIFICATION_PREDEFINED_WASTETONERBOX");
            LocalizationKeys.Add(2, "LBL_NOTIFICATION_PREDEFINED_PAPERJAM");
            LocalizationKeys.Add(3, "LBL_NOTIFICATION_PREDEFINED_SERVICECALL");
            LocalizationKeys.Add(4, "LBL_NOTIFICATION_PREDEFINED_NOTONER");
        }

        /// <summary>
        /// A stored name is refreshed only if it still equals the English resource text. Any other
        /// value counts as a user edit and is kept. For example, a stored name of "Paper jam" is
        /// replaced only when the English resource reads exactly "Paper jam".
        /// </summary>
        protected override bool TryGetUpdatedModel(KeyValuePair<int, string> oldModelFromDb, out string newModel)
        {
            // check if db record was not overwritten by user
            var enResource = this.GetLocalizedString(oldModelFromDb.Key, this.enLocalizer);
            if (oldModelFromDb.Value != enResource)
            {
                newModel = null;
                return false;
            }

            // db record was not overwritten by user so we update it from an appropriate resource file
            // note: an appropriate resource file is taken based on the current thread locale
            newModel = this.GetLocalizedString(oldModelFromDb.Key, null);
            return true;
        }
    }
}
