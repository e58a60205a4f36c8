/*
 * Reads and writes a device's remote services settings, which are stored as JSON text keyed by
 * device_id. The constructor picks the dialect's query provider once. Each call then opens its own
 * controller, builds parameters through QueryParameters and runs the provider's SQL. It releases
 * the controller before it converts the JSON or checks the result. Failures are logged with the
 * device id hashed.
 */
using AccountQueries;
using AddressBookSql;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

namespace VELRITIX.DataAccess.Data.RemoteServicesSettings
{
  public class DeviceRemoteServicesSettingsDataAccess :
    BaseDataAccess,
    IDeviceRemoteServicesSettingsDataAccess
  {
    #region Private field(s)

    private readonly SettingsQueryProvider _queryProvider;

    #endregion

    #region Constructor

    public DeviceRemoteServicesSettingsDataAccess()
    {
      // Settings comes from the base class and lets the factory choose between the SQL Server and
      // Firebird query classes given as type arguments.
      _queryProvider = DatabaseFactory.CreateQueryProvider<SettingsQueryProvider, MsSqlSettingsQueries, FirebirdSettingsQueries>(Settings);
    }

    #endregion

    #region Public methods

    public DeviceRemoteServicesSettings GetSettings(string deviceId)
    {
      string jsonString;
      using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
      {
        var parameters = QueryParameters.CreateDeviceIdParameters(controller, deviceId);
        // A null scalar result leaves jsonString null through the ?. operator instead of throwing,
        // and the check below treats that like blank text.
        jsonString = controller.ExecuteScalar(_queryProvider.SelectSettingsSql(), parameters)?.ToString();
      }

      // Missing settings and blank text both make this method return null, so callers must handle
      // a null result.
      if (string.IsNullOrWhiteSpace(jsonString))
      {
        Log.LogError($"GetSettings(): Obtained JSON string with settings for device {LogProtector.Hash(deviceId)} is empty");
        return null;
      }

      return JsonConvert.DeserializeObject<DeviceRemoteServicesSettings>(jsonString);
    }

    public bool SaveSettings(string deviceId, DeviceRemoteServicesSettings remoteServicesSettings)
    {
      // A null settings object serializes to the text "null", which is stored like any other
      // value.
      string jsonString = JsonConvert.SerializeObject(remoteServicesSettings);
      int affectedRows = 0;

      using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
      {
        var parameters = QueryParameters.CreateSettingsParameters(controller, deviceId, jsonString);
        affectedRows = controller.ExecuteNonQuery(_queryProvider.SaveSettingsSql(), parameters);
      }

      // Any count other than exactly one, zero included, counts as a failure.
      if (affectedRows != 1)
      {
        Log.LogError($"SaveSettings(): Unable to save Remote Services Settings for device {LogProtector.Hash(deviceId)}. Affected rows = {affectedRows}");
        return false;
      }

      return true;
    }

    #endregion

    #region Private fields

    /// <summary>
    /// Static, so all instances share one logger from the IoC container, resolved before the class
    /// is first used.
    /// </summary>
    private static readonly ILogger<DeviceRemoteServicesSettingsDataAccess> Log = IoC.Instance().Get<ILogger<DeviceRemoteServicesSettingsDataAccess>>();

    #endregion
  }
}
