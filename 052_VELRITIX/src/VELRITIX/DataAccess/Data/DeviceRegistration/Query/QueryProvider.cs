/*
 * Declares the three SQL texts that each dialect subclass must supply;
 * DeviceRegistrationDataAccess reads them only through this base type.
 */
namespace VELRITIX.DataAccess.Data.DeviceRegistration.Query
{
  public abstract class QueryProvider : OBROVIK.DataAccess.DbController.Abstract.IQueryProviderType
  {
    public abstract string SelectBrandName { get; }

    public abstract string UpdateDeviceRegistrationStatus { get; }

    public abstract string UpdateDeviceStatusQuery { get; }
  }
}
