/*
 * Supplies the Firebird SQL for reading and saving device settings.
 */
using AccountQueries;
using OBROVIK.DataAccess.DbController.Abstract;

namespace AddressBookSql {
  internal class FirebirdSettingsQueries : SettingsQueryProvider, IFirebirdQueryProviderType {
    #region Interface implementation of DbQueryProvider

    internal override string SelectSettingsSql() {
      return @"SELECT ""settings""
              FROM ""DeviceRemoteServicesSettings""
              WHERE ""device_id"" = @device_id";
    }

    internal override string SaveSettingsSql() {
      // UPDATE OR INSERT with MATCHING on device_id updates the existing row or inserts a new one,
      // so a save works whether or not the device already has settings.
      return @"UPDATE OR INSERT INTO ""DeviceRemoteServicesSettings"" (""device_id"", ""settings"")
              VALUES (@device_id, @settings)
              MATCHING (""device_id"");";
    }

    #endregion Interface implementation of DbQueryProvider
  }
}
