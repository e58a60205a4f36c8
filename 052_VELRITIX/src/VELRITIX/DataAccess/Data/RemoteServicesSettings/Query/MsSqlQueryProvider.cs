/*
 * Provides the SQL Server statements that read and upsert a device's remote services settings.
 */
using VELRITIX.DataAccess.Data;

namespace VELRITIX.DataAccess.Data.RemoteServicesSettings.Query
{
    internal class MsSqlQueryProvider : QueryProvider, OBROVIK.DataAccess.DbController.Abstract.IMsSqlQueryProviderType
    {
      internal override string SelectSettings
      {
        get
        {
          return @"SELECT ""settings""
              FROM ""DeviceRemoteServicesSettings""
              WHERE ""device_id"" = @device_id";
        }
      }

      internal override string InsertOrUpdateSettings
      {
        get
        {
          // The UPDATE has to run immediately before the check, because @@ROWCOUNT reflects only
          // the last statement. The INSERT runs only when no row matched.
          return @"UPDATE ""DeviceRemoteServicesSettings""
              SET ""settings"" = @settings
              WHERE ""device_id"" = @device_id;

              IF @@ROWCOUNT = 0
                INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
                VALUES (@device_id, @settings);";
    }
    }

  }
}
