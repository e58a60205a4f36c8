namespace VELRITIX.DataAccess.Data.Device
{
    using System.Collections.Generic;
    using VELRITIX.DataAccess.Data.Abstract;
    using VELRITIX.Utility.DomainModel.Device.Alerts;
    using OBROVIK.DataAccess.DbController.Common;

    using System;
    using System.Data;
    using OBROVIK.DataAccess.DbController;
    using OBROVIK.DataAccess.DbController.Controller;
    using VELRITIX.Utility.DomainModel.Device.Enums;
    using DeviceQueries2;
    using DeviceQueries3;

    /// <summary>
    /// Реализует функционал предоставления данных устройств в базе данных.
    /// </summary>
    public class DeviceAlertDataAccess : BaseDataAccess, IDeviceAlertDataAccess
    {
        /// <summary>
        /// Поставщик баз данных.
        /// </summary>
        private readonly QueryProvider2 qDevice;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DeviceAlertDataAccess"/> .
        /// </summary>
        public DeviceAlertDataAccess()
        {
            // Picks the SQL dialect, SQL Server or Firebird, from the settings once per instance;
            // every method reuses it.
            this.qDevice = DatabaseFactory.CreateQueryProvider<QueryProvider2, MsSqlDeviceQueryProvider, FirebirdDeviceQueries>(this.Settings);
        }
        /// <summary>
        /// Выбрать актуальные инциденты и последние выполненные инциденты по указанному устройству.
        /// </summary>
        /// <param name="deviceId">Идентификатор принтера.</param>
        /// <param name="maximumCompletedAlerts">Максимальное количество завершенных инцидентов, которые хочет получить потребитель.</param>
        /// <returns>Коллекция всех инцидентов указанного в аргументах устройства.</returns>
        public List<DeviceAlert> Get(string deviceId, int maximumCompletedAlerts = 15)
        {
            List<DeviceAlert> data;
            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.MaxCompletedAlertsParams(controller, deviceId, maximumCompletedAlerts);
                data = controller.Select(this.qDevice.SelectRecentAlertsSql(), parameters, DeviceAlertConverter.ReadDeviceAlerts);
            }

            return data;
        }

        /// <summary>
        /// Объедиенение уже обработанных аварий.
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства.</param>
        /// <param name="alerts">Уже обработанные аварии.</param>
        /// <returns>Результат операции.</returns>
        public bool MergeAlerts(string deviceId, MergeAlertResult alerts)
        {
            // All statements share one controller, so completions run before insertions; the
            // affected row count of completions is not checked.
            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                foreach (DeviceAlert alert in alerts.FromCurrentToCompletedAlerts)
                {
                    IDbDataParameter[] parameters = DbParamBuilder.AlertEndParams(controller, deviceId, alert);
                    // Each alert that moved from current to completed gets its end recorded by
                    // matching it to the stored current alert.
                    controller.ExecuteNonQuery(this.qDevice.CompleteMatchingAlertSql(), parameters);
                }

                foreach (DeviceAlert alert in alerts.NewCurrentAlerts)
                {
                    IDbDataParameter[] parameters = DbParamBuilder.AlertTotalsParams(controller, deviceId, alert);
                    // Each new current alert must insert exactly one row; on the first failure the
                    // method stops and returns false, leaving the completions and earlier inserts
                    // already executed in place.
                    if (controller.ExecuteNonQuery(this.qDevice.GetSharedFragmentFive(), parameters) != 1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Установка всех текущих аварий устройства в состояние законченных ( только для целей тестирования).
        /// </summary>
        /// <param name="deviceId">Идетификатор устройства, которому нужно проставить все текущие сбои в состоянии законченных.</param>
        public void SetAllCompletedDeviceAlerts(string deviceId)
        {
            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Ends every active alert of the device in a single statement.
                IDbDataParameter[] parameters = DbParamBuilder.AlertEndTimeParams(controller, deviceId);
                controller.ExecuteNonQuery(this.qDevice.CompleteActiveAlertsSql(), parameters);
            }
        }

        /// <summary>
        /// Получить текущие аварии устройства.
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства.</param>
        /// <returns>Колллекция текущих аварий устройства.</returns>
        public IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId)
        {
            IEnumerable<CurrentDeviceAlert> alerts;

            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DeviceIdParams(controller, deviceId);
                alerts = controller.Select(this.qDevice.SelectAlertFieldsSql(), parameters, DeviceAlertConverter.ReadCurrentDeviceAlerts);
            }

            return alerts;
        }

        /// <summary>
        /// Получить текущие аварии устройства и их счетчики.
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства.</param>
        /// <returns>Коллекция текущих аварий устройства и их счетчики.</returns>
        public IEnumerable<CurrentDeviceAlertWithCounters> GetCurrentDeviceAlertsWithCounters(string deviceId)
        {
            IEnumerable<CurrentDeviceAlertWithCounters> alerts;

            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DeviceIdParams(controller, deviceId);
                alerts = controller.Select(this.qDevice.SelectAlertHistorySql(), parameters, DeviceAlertConverter.ReadCurrentDeviceAlertsWithCounters);
            }

            return alerts;
        }

        /// <summary>
        /// Получить текущие аварии устройства - полную информацию.
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства.</param>
        /// <returns>Колллекция текущих аварий устройства.</returns>
        public IEnumerable<DeviceAlert> GetFullCurrentDeviceAlerts(string deviceId)
        {
            IEnumerable<DeviceAlert> alerts;

            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DeviceIdParams(controller, deviceId);
                alerts = controller.Select(this.qDevice.SelectActiveAlertsSql(), parameters, DeviceAlertConverter.ReadDeviceAlerts);
            }

            return alerts;
        }

        /// <summary>
        /// Добавить срочные, не учтенные в статистике, аварии устройства (в обход существующей истории).
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства.</param>
        /// <param name="alerts">Аварии устройства.</param>
        /// <param name="deviceStatus">Статус устройства.</param>
        /// <returns>Результат операции.</returns>
        public bool AddUnmergedAlerts(string deviceId, IEnumerable<DeviceAlert> alerts, DeviceStatus deviceStatus)
        {
            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                foreach (DeviceAlert alert in alerts)
                {
                    // The detail parameters are copied into a list so the device status can be
                    // appended as an extra parameter.
                    var parameters = new List<IDbDataParameter>(DbParamBuilder.AlertDetailParams(controller, deviceId, alert));
                    parameters.Add(controller.CreateParameter("device_status", deviceStatus));
                    // These alerts are written directly, bypassing the merge with existing
                    // history; the method stops at the first insert that does not affect exactly
                    // one row, and earlier inserts remain.
                    if (controller.ExecuteNonQuery(this.qDevice.InsertUnmergedAlertSql(), parameters.ToArray()) != 1)
                    {
                        return false; 
                    }
                }
            }

            // An empty alert collection returns true without touching the table.
            return true;
        }

        /// <summary>
        /// Проверить нужно ли отправлять статистику ошибок
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства</param>
        /// <param name="lastPostingTime">Время последней отправки</param>
        /// <returns>Результат проверки</returns>
        public bool IsPostAlertsNeeded(string deviceId, DateTime lastPostingTime)
        {
            int newLocalAlertsCount;
            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.LastPostingTimeParams(controller, deviceId, lastPostingTime);
                // Counts alerts recorded after lastPostingTime; any positive count means
                // statistics must be sent.
                newLocalAlertsCount = controller.Select(this.qDevice.GetAlertCountSinceLastPosting(), parameters, DeviceAlertConverter.ReadAmount);
            }

            return newLocalAlertsCount > 0;
        }

        /// <summary>
        /// Возвращает время последней отправки статистики
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства</param>
        /// <returns>Время или null если значения нет</returns>
        public DateTime? GetLastAlertPostingTimeOfCurrentDevice(string deviceId)
        {
            // Stays null when the device has never posted statistics, so callers must handle the
            // missing value.
            DateTime? lastPostTime = null;

            using (IDbController controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DeviceIdParams(controller, deviceId);
                lastPostTime = controller.Select(this.qDevice.GetAlertsPostResultTime(), parameters, DeviceAlertConverter.ReadPostAlertsResultTime);
            }

            return lastPostTime;
        }
    }
}
