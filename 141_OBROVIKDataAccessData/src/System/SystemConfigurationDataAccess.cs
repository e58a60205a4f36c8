/*
 * Reads and writes string values by key in the configuration table. Generic wrappers turn objects
 * into JSON and back.
 */
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.System
{
    /// <summary>
    /// System configuration stored as key/value rows of the "Configuration" table; typed values
    /// are kept as JSON.
    /// </summary>
    public class SystemConfigurationDataAccess : BaseDataAccess, ISystemConfigurationDataAccess
    {
        public SystemConfigurationDataAccess()
        {
        }

        public SystemConfigurationDataAccess(DatabaseSettings dbSettings, string connectionString)
            : base(dbSettings, connectionString)
        {
        }

        public string GetValue(string key)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Returns null both when no row has the key and when its value is NULL, so callers
                // cannot tell the two apart.
                return controller.Select(
                    ConfigurationQueries.SelectValue,
                    new[] { controller.CreateParameter("key", key) },
                    reader => reader.Read() ? reader.GetStringNullable("value") : null);
            }
        }

        public T GetValue<T>(string key) where T : class
        {
            var json = GetValue(key);
            // Null or empty text gives null without calling the JSON reader.
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<T>(json);
        }

        public void SetValue(string key, string value)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.BeginTransaction();
                // Works as update-then-insert. An UPDATE that touches no row means the key is new,
                // so the INSERT follows in the same transaction.
                var updated = controller.ExecuteNonQuery(
                    ConfigurationQueries.UpdateValue,
                    controller.CreateParameter("key", key),
                    controller.CreateBlobParameter("value", value));
                if (updated == 0)
                {
                    controller.ExecuteNonQuery(
                        ConfigurationQueries.InsertValue,
                        controller.CreateParameter("key", key),
                        controller.CreateBlobParameter("value", value));
                }

                controller.Commit();
            }
        }

        public void SetValue<T>(string key, T value)
        {
            // A null value stores NULL, and anything else is stored as its JSON text. A string
            // passed through this generic overload is therefore saved with JSON quotes, unlike
            // with the string overload.
            SetValue(key, value == null ? null : JsonConvert.SerializeObject(value));
        }
    }
}
