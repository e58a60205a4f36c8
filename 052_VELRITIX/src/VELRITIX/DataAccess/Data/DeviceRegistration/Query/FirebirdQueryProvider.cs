/*
 * Supplies the Firebird form of the device-registration SQL that DeviceRegistrationDataAccess
 * runs. Identifiers are double-quoted, which makes Firebird match them case-sensitively, and the
 * registration flag is set with the number 1.
 */
namespace VELRITIX.DataAccess.Data.DeviceRegistration.Query;

public class FirebirdQueryProvider : QueryProvider, OBROVIK.DataAccess.DbController.Abstract.IFirebirdQueryProviderType
{
  public override string SelectBrandName  => @"SELECT ""brand_name"" from ""Device"" where ""device_id"" = @deviceId";

  public override string UpdateDeviceRegistrationStatus => @"Update ""Device"" SET ""registered_to_dordalix"" = 1, ""dordalix_registration_method"" = 2 where ""device_id"" = @deviceId";

  public override string UpdateDeviceStatusQuery => @"UPDATE ""Device""
                                                        SET ""status"" = @status 
                                                        WHERE ""device_id"" = @deviceId";
}
