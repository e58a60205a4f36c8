/*
 * Declares the two SQL texts that each database dialect must supply: reading one device's settings
 * and saving them.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace AccountQueries {
  internal abstract class SettingsQueryProvider : IQueryProviderType {
    #region Interface implementation of DbQueryProvider

    internal abstract string SelectSettingsSql();

    internal abstract string SaveSettingsSql();

    #endregion Interface implementation of DbQueryProvider
  }
}
