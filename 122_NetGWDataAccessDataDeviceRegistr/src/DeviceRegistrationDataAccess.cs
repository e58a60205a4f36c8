/*
 * Reads and writes a device's registration data through the database controller. Every public
 * method opens its own controller through Open, runs its queries with the device id as parameter,
 * and disposes the controller before returning, so no connection outlives a call. Reads go through
 * Select with a reader callback that maps the first row, or all rows through the converter
 * helpers. GetDataToRegisterDevice chains ten such queries on one controller into a single
 * DeviceRegistrationData.
 */
using NetGW.DataAccess.Data.Abstract;
using NetGW.DataAccess.Data.DeviceRegistration.Helpers;
using NetGW.DataAccess.Data.DeviceRegistration.Models;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.DeviceRegistration;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;
using DeviceRegistrationData = VELRITIX.Utility.DomainModel.Device.DeviceRegistrationData;

namespace NetGW.DataAccess.Data.DeviceRegistration
{
    /// <summary>
    /// The registration columns of the gateway's Device table: the device's own cloud tokens and
    /// its registration state.
    /// </summary>
    public class DeviceRegistrationDataAccess : BaseDataAccess, IDeviceRegistrationDataAccess
    {
        /// <summary>
        /// Holds the query texts passed to the controller, one instance per data-access object,
        /// used by every call.
        /// </summary>
        private readonly DeviceRegistrationQueries _queries = new DeviceRegistrationQueries();

        public AuthenticationTokens GetAuthenticationTokens(string deviceId)
        {
            using (var controller = Open())
            {
                // The callback reads at most the first row; any further rows are ignored.
                return controller.Select(_queries.SelectAuthenticationTokens, DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r =>
                {
                    if (!r.Read())
                    {
                        // No row for the device id gives null.
                        return null;
                    }

                    var tokens = new AuthenticationTokens
                    {
                        AccessToken = r.GetStringNullable("access_token"),
                        RefreshToken = r.GetStringNullable("refresh_token")
                    };

                    // A row with both token columns null also gives null, so callers see no tokens
                    // the same way whether the row is missing or empty. One non-null token is
                    // enough to return the object.
                    return tokens.AccessToken == null && tokens.RefreshToken == null ? null : tokens;
                });
            }
        }

        public void SaveAuthenticationTokens(string deviceId, AuthenticationTokens authenticationTokens)
        {
            using (var controller = Open())
            {
                // The result of ExecuteNonQuery is discarded, so the method returns the same way
                // however many rows the statement touched.
                controller.ExecuteNonQuery(_queries.UpdateAuthenticationTokens,
                    DbParamsHelper.CreateAuthenticationTokensParams(controller, deviceId, authenticationTokens));
            }
        }

        public DeviceRegistrationState GetDeviceRegistrationStatus(string deviceId)
        {
            using (var controller = Open())
            {
                // A missing row gives null. A null registered flag reads as false.
                return controller.Select(_queries.SelectDeviceRegistrationStatus, DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r => r.Read()
                    ? new DeviceRegistrationState
                    {
                        DeviceId = r.GetStringNullable("device_id"),
                        IsRegistered = r.GetBooleanNullable("registered_to_dordalix") ?? false,
                        RegistrationType = r.GetEnumNullable<RegistrationType>("registration_type")
                    }
                    : null);
            }
        }

        /// <summary>
        /// Everything the gateway sends when it registers the device; null when the device has no
        /// base info row.
        /// </summary>
        public DeviceRegistrationData GetDataToRegisterDevice(string deviceId)
        {
            using (var controller = Open())
            {
                // The converter callbacks fill this instance in place, so the value Select returns
                // for the base and option-unit queries is not used.
                var data = new DeviceRegistrationData();
                controller.Select(_queries.SelectDeviceRegistrationBaseInfo, DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r =>
                {
                    DeviceRegistrationDataConverter.ReadBaseInfo(r, data);
                    return data;
                });
                // Checks what ReadBaseInfo left in data. A null BaseInfo ends the method before
                // the other nine queries run.
                if (data.BaseInfo == null)
                {
                    return null;
                }

                // NetworkInfo and WiFiInfo must already be non-null here, set by the constructor
                // or by ReadBaseInfo; otherwise this line throws.
                data.NetworkInfo.WiFiInfo.Clients = controller.Select(_queries.SelectDeviceWifiClients,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), DeviceRegistrationDataConverter.ReadWiFiClients);
                // Like the base info, option units are merged into data by the converter rather
                // than assigned from the result.
                controller.Select(_queries.SelectDeviceOptionUnits, DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r =>
                {
                    DeviceRegistrationDataConverter.ReadOptionUnits(r, data);
                    return data;
                });
                data.Toners = controller.Select(_queries.SelectDeviceToners,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), DeviceRegistrationDataConverter.ReadToners);
                // The three int-list queries share ReadIntList and differ only in the column read:
                // function_type, feature_type or usb_device_type.
                data.SupportedPolicyManagerFunctions = controller.Select(_queries.SelectDevicePolicyManagerFunctions,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r => DeviceRegistrationDataConverter.ReadIntList(r, "function_type"));
                data.EmulationInfo = controller.Select(_queries.SelectDeviceEmulationInfoMsSql,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), DeviceRegistrationDataConverter.ReadEmulationInfo);
                data.OptionSerialNumberInfo = controller.Select(_queries.SelectDeviceOptionSerialNumbers,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), DeviceRegistrationDataConverter.ReadOptionSerialNumbers);
                data.SupportedRemoteMaintenanceFeatures = controller.Select(_queries.SelectDeviceRemoteMaintenanceFeatures,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r => DeviceRegistrationDataConverter.ReadIntList(r, "feature_type"));
                data.UsbDevicesInfo = controller.Select(_queries.SelectDeviceUsbDevices,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r => DeviceRegistrationDataConverter.ReadIntList(r, "usb_device_type"));
                data.DefaultUnits = controller.Select(_queries.SelectDeviceDefaultUnits,
                    DbParamsHelper.CreateDeviceIdParams(controller, deviceId), DeviceRegistrationDataConverter.ReadDefaultUnits);
                // Every list was assigned from its own query, so the result combines the base row
                // with all nine dependent result sets read on the same controller.
                return data;
            }
        }

        /// <summary>
        /// Creates a new controller from the base class's Settings and ConnectionString on every
        /// call. The caller owns it and disposes it with using.
        /// </summary>
        private IDbController Open()
        {
            return DatabaseFactory.CreateController(Settings, ConnectionString);
        }
    }
}
