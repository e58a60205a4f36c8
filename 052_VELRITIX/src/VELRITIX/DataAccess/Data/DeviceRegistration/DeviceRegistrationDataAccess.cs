/*
 * Reads and updates the Device table for device registration. The constructor uses Settings once
 * to pick the MS SQL or the Firebird QueryProvider. Each method then opens its own IDbController
 * and binds the device id, and the status where needed, through DBParamDeviceRegistrationHelper.
 * It runs that provider's SQL and disposes the controller before returning.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceRegistration.Helper;
using VELRITIX.DataAccess.Data.DeviceRegistration.Query;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;

using System.Data;

using VELRITIX.DataAccess.Data.DeviceRegistration.Converter;
using OBROVIK.DataAccess.DbController;

namespace VELRITIX.DataAccess.Data.DeviceRegistration;

// Repository for database access layer
public class DeviceRegistrationDataAccess : BaseDataAccess, IDeviceRegistrationDataAccess
{
    /// <summary>
    /// This provider is chosen once per instance, so every method of the instance uses the same SQL
    /// dialect.
    /// </summary>
    private readonly QueryProvider _queryProvider;

    public DeviceRegistrationDataAccess()
    {
        _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
    }

    public string GetDeviceBrandName(string deviceId)
    {
        string deviceBrandName = null;
        // The using block disposes the controller even when the query throws.
        using (IDbController controller = DatabaseFactory.CreateController(Settings,ConnectionString))
        {
            IDbDataParameter[] parameters = DBParamDeviceRegistrationHelper.BuildDeviceIdParams(controller, deviceId);
            {
                deviceBrandName = controller.Select(_queryProvider.SelectBrandName, parameters, DeviceRegistrationConverter.ReadBrandName);
            }
        }

        return deviceBrandName;
    }

    /// <summary>
    /// Update the registration status by device id
    /// </summary>
    /// <param name="deviceId">device id
    /// </param>
    /// <returns>
    /// Integer
    /// </returns>
    public int UpdateDeviceRegistrationStatus(string deviceId)
    {
        // The raw affected-row count is returned, so 0 means no Device row had that id.
        int rows;
        using (IDbController controller = DatabaseFactory.CreateController(Settings,ConnectionString))
        {
            IDbDataParameter[] parameters = DBParamDeviceRegistrationHelper.BuildDeviceIdParams(controller, deviceId);
            {
                rows = controller.ExecuteNonQuery(_queryProvider.UpdateDeviceRegistrationStatus, parameters);
            }
        }

        return rows;
    }

    public bool UpdateDeviceStatus(string deviceId, DeviceStatus status)
    {
        int rows;
        using (IDbController controller = DatabaseFactory.CreateController(Settings,ConnectionString))
        {
            IDbDataParameter[] parameters = DBParamDeviceRegistrationHelper.BuildDeviceIdAndStatusParams(controller, deviceId, status);
            {
                rows = controller.ExecuteNonQuery(_queryProvider.UpdateDeviceStatusQuery, parameters);
            }
        }

        // The row count becomes a bool: an unknown device id updates 0 rows and gives false, and
        // one matching row gives true.
        return rows > 0;
    }
}
