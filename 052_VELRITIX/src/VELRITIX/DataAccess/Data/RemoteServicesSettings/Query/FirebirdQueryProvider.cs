/*
 * Provides the Firebird statements that read and upsert a device's remote services settings.
 */
using VELRITIX.DataAccess.Data;

namespace VELRITIX.DataAccess.Data.RemoteServicesSettings.Query
{
    internal class FirebirdQueryProvider : QueryProvider, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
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
          // MATCHING on device_id updates the existing settings row or inserts a new one, so a
          // single call both creates and overwrites.
          return @"UPDATE OR INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
              VALUES (@device_id, @settings)
              MATCHING (""device_id"");";
        }
      }
    }
}
