/*
 * Supplies the SQL Server SQL for reading and saving device settings; only the save differs from
 * the Firebird text.
 */
using AccountQueries;
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql {
  internal class MsSqlSettingsQueries : SettingsQueryProvider, IMsSqlQueryProviderType {
    #region Interface implementation of DbQueryProvider

    internal override string SelectSettingsSql() {
      return @"SELECT ""settings""
              FROM ""DeviceRemoteServicesSettings""
              WHERE ""device_id"" = @device_id";
    }

    internal override string SaveSettingsSql() {
      // Tries an UPDATE first and inserts only when @@ROWCOUNT shows that no row matched. When
      // device_id matches at most one row, a save reports one affected row for either a new or an
      // existing device.
      return @"UPDATE ""DeviceRemoteServicesSettings""
              SET ""settings"" = @settings
              WHERE ""device_id"" = @device_id;

              IF @@ROWCOUNT = 0
                INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
                VALUES (@device_id, @settings);";
    }

    #endregion Interface implementation of DbQueryProvider
  }
}
