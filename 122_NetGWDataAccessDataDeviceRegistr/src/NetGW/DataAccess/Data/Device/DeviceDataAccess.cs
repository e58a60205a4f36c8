/*
 * Reads and writes the gateway-owned columns of the Device table. Every public method opens its
 * own database controller through Open and disposes it when done, so no connection is shared
 * between calls. Single-column writes go through Update, and Value turns a null into DBNull so
 * that it is stored as SQL NULL. UpdateDeviceInfo builds its statement from the UpdateInfo
 * template. The template's {0} slot is either filled with the registration_type clause or left
 * empty.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.DeviceRegistration;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.Device.Enums;
using DeviceBaseInfoLight = VELRITIX.Utility.DomainModel.Device.DeviceBaseInfoLight;
using GeneralConsumable = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.GeneralConsumable;

namespace NetGW.DataAccess.Data.Device
{
    /// <summary>
    /// The gateway's columns of the Device table (registration and connection state, the WSD
    /// connection, the device agent version and the device's proxy) beside the server's own.
    /// </summary>
    public class DeviceDataAccess : BaseDataAccess, IDeviceDataAccess
    {
        /// <summary>
        /// The two tables are joined on device_id, and a row matches when either the serial number
        /// or the MAC address equals its parameter. A null argument is sent as DBNull, and under
        /// SQL rules an equality with NULL is never true. So a null serial number matches by MAC
        /// address alone, and a null MAC address by serial number alone.
        /// </summary>
        private const string SelectBySnOrMac = @"SELECT b.""device_id"", b.""description"", d.""ip_address"", b.""model_name"", b.""serial_number"",
                b.""base_model_name"", d.""is_local_device_agent"", d.""brand_name""
            FROM ""DeviceBaseInfo"" b INNER JOIN ""Device"" d ON d.""device_id"" = b.""device_id""
            WHERE b.""serial_number"" = @serialNumber OR d.""mac_address"" = @macAddress";

        /// <summary>
        /// A device that reports itself registered is marked so; a device that does not keeps
        /// the registration state the gateway stored.
        /// </summary>
        private const string UpdateInfo = @"UPDATE ""Device"" SET ""connection_type"" = @connectionType, ""is_monitor_mode_supported"" = @monitor,
                ""registered_to_dordalix"" = IIF(@registered = 1, 1, ""registered_to_dordalix""){0}
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Returns the first matching row, or null when nothing matches. The query has no ORDER BY,
        /// so when several devices match, the database's row order decides which one comes back.
        /// </summary>
        public DeviceBaseInfoLight GetDeviceBaseInfoLightBySnOrMac(string serialNumber, string macAddress)
        {
            using (var controller = Open())
            {
                // When nothing matches, Read returns false and the method returns null, not an
                // empty object. A null is_local_device_agent is read as false.
                return controller.Select(SelectBySnOrMac,
                    new[] { controller.CreateParameter("serialNumber", Value(serialNumber)), controller.CreateParameter("macAddress", Value(macAddress)) },
                    r => r.Read()
                        ? new DeviceBaseInfoLight
                        {
                            DeviceId = r.GetStringNullable("device_id"),
                            Description = r.GetStringNullable("description"),
                            IpAddress = r.GetStringNullable("ip_address"),
                            ModelName = r.GetStringNullable("model_name"),
                            SerialNumber = r.GetStringNullable("serial_number"),
                            BaseModelName = r.GetStringNullable("base_model_name"),
                            IsLocalDeviceAgent = r.GetBooleanNullable("is_local_device_agent") ?? false,
                            BrandName = r.GetStringNullable("brand_name")
                        }
                        : null);
            }
        }

        public void UpdateDeviceInfo(string deviceId, RegistrationType registrationType, ConnectionType connectionType,
            bool isRegistered = false, bool isDeviceSupportsMonitorRegistration = false, bool updateRegistrationType = true)
        {
            using (var controller = Open())
            {
                // The connection type is stored as its enum name. The two bools are sent as 1 or
                // 0, so IIF(@registered = 1, …) compares integers.
                var parameters = new List<System.Data.IDbDataParameter>
                {
                    controller.CreateParameter("connectionType", connectionType.ToString()),
                    controller.CreateParameter("monitor", isDeviceSupportsMonitorRegistration ? 1 : 0),
                    controller.CreateParameter("registered", isRegistered ? 1 : 0),
                    controller.CreateParameter("deviceId", deviceId)
                };
                // The registrationType parameter is added only when the extra SET clause is added,
                // because only that clause refers to it.
                if (updateRegistrationType)
                {
                    parameters.Add(controller.CreateParameter("registrationType", registrationType.ToString()));
                }

                // Example: with updateRegistrationType false, {0} is filled with an empty string,
                // so registration_type is left unchanged. The other columns are still written.
                controller.ExecuteNonQuery(string.Format(UpdateInfo, updateRegistrationType ? @", ""registration_type"" = @registrationType" : string.Empty), parameters);
            }
        }

        public void UpdateWsdConnection(string deviceId, WsdConnection wsdConnection)
        {
            // The WSD connection is stored as the enum's integer value, while the device agent
            // version below is stored as its name. Any code that reads these columns must match
            // the form each one uses.
            Update("wsd_connection", (int)wsdConnection, deviceId);
        }

        public void UpdateDeviceDAVersion(string deviceId, DeviceAgentVersionSupport deviceAgentVersion)
        {
            Update("device_agent_version", deviceAgentVersion.ToString(), deviceId);
        }

        public void UpdateProxySettings(string deviceId, ProxySettings proxySettings)
        {
            // A null proxy clears the column to SQL NULL. Any other value is stored as Newtonsoft
            // JSON.
            Update("proxy_settings", proxySettings == null ? null : JsonConvert.SerializeObject(proxySettings), deviceId);
        }

        /// <summary>
        /// No table keeps consumables other than toner (<see cref="GeneralConsumable"/> has no
        /// member to keep), so a device has none.
        /// </summary>
        public IEnumerable<GeneralConsumable> SelectGeneralConsumables(string deviceId)
        {
            // Always returns an empty sequence, without opening the database.
            return Enumerable.Empty<GeneralConsumable>();
        }

        /// <summary>
        /// The column name is placed into the SQL text because identifiers cannot be passed as
        /// parameters. The value and the device id are passed as parameters. Every call site in
        /// this class passes a fixed column name.
        /// </summary>
        private void Update(string column, object value, string deviceId)
        {
            using (var controller = Open())
            {
                controller.ExecuteNonQuery($@"UPDATE ""Device"" SET ""{column}"" = @value WHERE ""device_id"" = @deviceId",
                    controller.CreateParameter("value", Value(value)), controller.CreateParameter("deviceId", deviceId));
            }
        }

        /// <summary>
        /// A null value becomes DBNull.Value, which is how ADO.NET sends SQL NULL. Non-null values
        /// pass through unchanged.
        /// </summary>
        private static object Value(object value) => value ?? System.DBNull.Value;

        /// <summary>
        /// Each call creates a new controller from Settings and ConnectionString. The caller owns
        /// it and disposes it with using.
        /// </summary>
        private IDbController Open()
        {
            return DatabaseFactory.CreateController(Settings, ConnectionString);
        }
    }
}
