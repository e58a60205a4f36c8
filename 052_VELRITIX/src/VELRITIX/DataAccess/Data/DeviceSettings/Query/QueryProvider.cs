using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceSettings.Query
{
    /// <summary>
    /// Each engine-specific subclass supplies its own SQL text for every statement; callers pick
    /// the variant through the marker interface implemented by the subclass.
    /// </summary>
    internal abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Returns the values column of the single settings row for a device, or no row when none
        /// is stored.
        /// </summary>
        internal abstract string SelectDeviceSettings { get; }

        /// <summary>
        /// Инструкция для получения расширенных настроек для конкретного устройства.
        /// </summary>
        internal abstract string SelectAdvancedDeviceSettings { get; }

        /// <summary>
        /// Инструкция для вставки или обновления значений настроек для конкретного устройства.
        /// </summary>
        internal abstract string InsertOrUpdateDeviceSettings { get; }

        /// <summary>
        /// Инструкция для вставки или обновления значений расширенных настроек для конкретного устройства.
        /// </summary>
        internal abstract string InsertOrUpdateAdvancedDeviceSettings { get; }

        /// <summary>
        /// Инструкция для вставки или обновления выбранных в окне устройств.
        /// </summary>
        internal abstract string InsertOrUpdateFirmwares { get; }

        /// <summary>
        /// Инструкция для вставки или обновления возможностей устройства.
        /// </summary>
        internal abstract string InsertOrUpdateDeviceCapability { get; }

        /// <summary>
        /// Инструкция для получения свойств устройств, выбранных в окне.
        /// </summary>
        internal abstract string SelectDeviceSettingsProperties { get; }

        /// <summary>
        /// Инструкция для блокировки строки
        /// </summary>
        internal abstract string SelectForUpdateDeviceId { get; }

        /// <summary>
        /// Parameter names in every override must match DbParamsHelper.InsertMessageBoardItem.
        /// </summary>
        internal abstract string InsertMessageBoardItem { get; }

        /// <summary>
        /// Meant to run before the inserts when a device's items are rewritten.
        /// </summary>
        internal abstract string DeleteMessageBoardItems { get; }
        /// <summary>
        /// Инструкция для вставки или обновления настроек доски сообщений для конкретного устройства.
        /// </summary>
        internal abstract string InsertOrUpdateDeviceMessageBoard { get; }

        /// <summary>
        /// No row when nothing has been stored for the device.
        /// </summary>
        internal abstract string SelectDeviceMessageBoard { get; }

        /// <summary>
        /// Sorted by priority ascending in both engines.
        /// </summary>
        internal abstract string SelectMessageBoardItems { get; }

        /// <summary>
        /// Covers all devices, newest first.
        /// </summary>
        internal abstract string SelectMessageHistory { get; }

        /// <summary>
        /// Unfiltered delete across all devices.
        /// </summary>
        internal abstract string DeleteMessageBoardHistory { get; }

        /// <summary>
        /// No device column; history is global.
        /// </summary>
        internal abstract string InsertMessageHistory { get; }

        internal abstract string SelectMessageBoardItemsByIds { get; }
    }
}
