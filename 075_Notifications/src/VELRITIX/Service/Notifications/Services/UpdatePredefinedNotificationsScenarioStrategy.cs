/*
 * Updates the stored texts of four predefined notifications when the localization changes. The
 * constructor maps record keys 1 to 4 to their label keys. TryGetUpdatedModel then decides, for
 * each stored record, whether to replace its text.
 */
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.UpdateDBLocalization.Abstract;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;

namespace VELRITIX.Service.Notifications.Services
{
    public class UpdatePredefinedNotificationsScenarioStrategy : UpdateLocalizationScenarioStrategy<string>
    {
        private IDeviceNotificationTemplateDataAccess DeviceNotificationTemplateDataAccess => _deviceNotificationTemplateDataAccess.Value;
        /// <summary>
        /// Resolved from the IoC container only on the first access of the property above.
        /// </summary>
        private readonly System.Lazy<IDeviceNotificationTemplateDataAccess> _deviceNotificationTemplateDataAccess = IoC.Instance().GetLazy<IDeviceNotificationTemplateDataAccess>();

        public UpdatePredefinedNotificationsScenarioStrategy()
        {
            LocalizationKeys.Add(1, "LBL_NOTIFICATION_PREDEFINED_WASTETONERBOX");
            LocalizationKeys.Add(2, "LBL_NOTIFICATION_PREDEFINED_PAPERJAM");
            LocalizationKeys.Add(3, "LBL_NOTIFICATION_PREDEFINED_SERVICECALL");
            LocalizationKeys.Add(4, "LBL_NOTIFICATION_PREDEFINED_NOTONER");
        }

        protected override bool TryGetUpdatedModel(KeyValuePair<int, string> oldModelFromDb, out string newModel)
        {
            // A record is replaced only while its text still equals the English string for its
            // key. For example, a record with key 2 that still holds the English paper-jam text
            // gets the text from the one-argument GetLocalizedString, and any other text is left
            // as it is.
            var enString = GetLocalizedString(oldModelFromDb.Key, enLocalizer);
            if (oldModelFromDb.Value != enString)
            {
                newModel = null;
                return false;
            }

            newModel = GetLocalizedString(oldModelFromDb.Key);
            return true;
        }
    }
}
