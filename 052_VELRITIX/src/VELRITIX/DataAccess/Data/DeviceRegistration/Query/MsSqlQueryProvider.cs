/*
 * Supplies the SQL Server form of the device-registration SQL. Identifiers are unquoted, and the
 * registration flag is set from the string 'true', which SQL Server converts to 1 when the column
 * is a bit.
 */
namespace VELRITIX.DataAccess.Data.DeviceRegistration.Query;
public class MsSqlQueryProvider : QueryProvider, OBROVIK.DataAccess.DbController.Abstract.IMsSqlQueryProviderType
{
  public override string SelectBrandName  => @"SELECT brand_name from Device where device_id=@deviceId";

  public override string UpdateDeviceRegistrationStatus => @"Update Device SET registered_to_dordalix='true',dordalix_registration_method=2 where device_id=@deviceId";

  public override string UpdateDeviceStatusQuery => @"
                                                        UPDATE Device
                                                        SET status = @status
                                                        WHERE device_id = @deviceId";
}
