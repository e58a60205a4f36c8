/*
 * Stores and loads per-device settings as JSON text in the database, and reads detail rows for a
 * set of devices. The constructor picks a query provider once from the base settings, choosing
 * between the MsSql and Firebird provider types given to the factory. Every public method asks
 * that provider for its query, so the same calls work on either database. Writes serialize a
 * DeviceSettingsValues object and run an upsert, while reads select one JSON string and
 * deserialize it. Each call opens and disposes its own controller, so no connection is shared
 * between calls.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Models;
using DeviceQueries;
using DeviceQueries2;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.DeviceSettings
{
    public sealed class DeviceSettingsDataAccess : BaseDataAccess, IDeviceSettingsDataAccess
    {
        private readonly QueryProviderBase2 queryProvider;

        public DeviceSettingsDataAccess() : base()
        {
            this.queryProvider = DatabaseFactory.CreateQueryProvider<QueryProviderBase2, MsSqlQueryProvider3, FirebirdQueryProvider2>(base.Settings);
        }

        /// <summary>
        /// Basic and advanced settings share the SaveSettings path and differ only in the upsert
        /// query the provider supplies; the Get methods below are paired the same way.
        /// </summary>
        public void InsertSettings(string deviceId, DeviceSettingsValues properties)
        {
            this.SaveSettings(deviceId, this.queryProvider.UpsertValuesSql(), properties);
        }        

        public void InsertAdvancedSettings(string deviceId, DeviceSettingsValues properties)
        {
            this.SaveSettings(deviceId, this.queryProvider.UpsertAdvancedValuesSql(), properties);
        }

        public DeviceSettingsValues GetSettings(string deviceId)
        {
            return this.LoadSettings(deviceId, this.queryProvider.SelectValuesSql(), reader => DataReaderMapper2.ReadValues(reader));
        }

        public DeviceSettingsValues GetAdvancedSettings(string deviceId)
        {
            return this.LoadSettings(deviceId, this.queryProvider.SelectAdvancedValuesSql(), reader => DataReaderMapper2.ReadAdvancedValues(reader));
        }

        public List<DeviceSettingsPropertiesInformation> GetDeviceInformation(string[] deviceIds)
        {
            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                IDbDataParameterForList conditions;
                if (BaseUnlimitedHelper.IsWithinParameterLimit(controller.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    conditions = DbParamBuilder.DeviceIdListParams(controller, deviceIds.ToArray(), this.queryProvider.SelectDeviceDetailsSql());
                    return controller.Select(conditions.Query, conditions.ParametersArray, r => DataReaderMapper2.ReadDeviceSettingsProperties(r));
                }

                var helper = new DataAccessUnlimitedHelper(controller);
                var ids = deviceIds.Select(id => new ItemWrapper<string>(id));
                var query = helper.GetSelectUnlimitedQuery(ids, this.queryProvider.SelectDeviceDetailsSql(), "@deviceIds");
                return controller.Select(query, r => DataReaderMapper2.ReadDeviceSettingsProperties(r));
            }
        }

        /// <summary>
        /// The object is serialized with default Json.NET settings before the connection opens, so
        /// a serialization error throws before the database is touched.
        /// </summary>
        private void SaveSettings(string deviceId, string queryKey, DeviceSettingsValues properties)
        {
            string json = JsonConvert.SerializeObject(properties);
            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                var parameters = DbParamBuilder2.CreateDeviceValueParams(controller, deviceId, json);
                controller.ExecuteNonQuery(queryKey, parameters);
            }
        }

        private DeviceSettingsValues LoadSettings(string deviceId, string queryKey, System.Func<IDataReader, string> selector)
        {
            string json;
            using (IDbController controller = DatabaseFactory.CreateController(base.Settings, base.ConnectionString))
            {
                var parameters = DbParamBuilder2.CreateDeviceIdParams(controller, deviceId);
                json = controller.Select<string>(queryKey, parameters, selector);
            }
            // Null, empty or whitespace-only JSON returns null instead of reaching the
            // deserializer; malformed non-blank JSON makes DeserializeObject throw.
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<DeviceSettingsValues>(json);
        }
    }
}
