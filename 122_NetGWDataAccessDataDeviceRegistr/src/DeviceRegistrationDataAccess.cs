using NetGW.DataAccess.Data.Abstract;
using NetGW.DataAccess.Data.DeviceRegistration.Helpers;
using NetGW.DataAccess.Data.DeviceRegistration.Models;
using NetGW.Utility.DomainModel.Device.Enums;
using NetGW.Utility.DomainModel.DeviceRegistration;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Extensions;

namespace NetGW.DataAccess.Data.DeviceRegistration
{
    /// <summary>
    /// The registration columns of the gateway's Device table: the device's own cloud tokens and
    /// its registration state.
    /// </summary>
    public class DeviceRegistrationDataAccess : BaseDataAccess, IDeviceRegistrationDataAccess
    {
        private readonly DeviceRegistrationQueries _queries = new DeviceRegistrationQueries();

        public AuthenticationTokens GetAuthenticationTokens(string deviceId)
        {
            using (var controller = Open())
            {
                return controller.Select(_queries.SelectAuthenticationTokens, DbParamsHelper.CreateDeviceIdParams(controller, deviceId), r =>
                {
                    if (!r.Read())
                    {
                        return null;
                    }

                    var tokens = new AuthenticationTokens
                    {
                        AccessToken = r.GetStringNullable("access_token"),
                        RefreshToken = r.GetStringNullable("refresh_token")
                    };

                    return tokens.AccessToken == null && tokens.RefreshToken == null ? null : tokens;
                });
            }
        }

        public void SaveAuthenticationTokens(string deviceId, AuthenticationTokens authenticationTokens)
        {
            using (var controller = Open())
            {
                controller.ExecuteNonQuery(_queries.UpdateAuthenticationTokens,
                    DbParamsHelper.CreateAuthenticationTokensParams(controller, deviceId, authenticationTokens));
            }
        }

        public DeviceRegistrationState GetDeviceRegistrationStatus(string deviceId)
        {
            using (var controller = Open())
            {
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

        private IDbController Open()
        {
            return DatabaseFactory.CreateController(Settings, ConnectionString);
        }
    }
}
