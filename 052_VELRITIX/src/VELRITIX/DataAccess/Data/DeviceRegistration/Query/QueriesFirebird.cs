/*
 * Keeps the Firebird SQL as constants whose text is identical to the FirebirdQueryProvider
 * overrides. The same rules apply: quoted identifiers and the number 1 for the registration flag.
 */
namespace VELRITIX.DataAccess.Data.DeviceRegistration.Query
{
    public class QueriesFirebird
    {
        public const string SelectBrandName = @"SELECT ""brand_name"" from ""Device"" where ""device_id"" = @deviceId";

        public const string UpdateDeviceRegistrationStatus = @"Update ""Device"" SET ""registered_to_dordalix"" = 1, ""dordalix_registration_method"" = 2 where ""device_id"" = @deviceId";

        public const string UpdateDeviceStatusQuery = @"UPDATE ""Device""
                                                        SET ""status"" = @status 
                                                        WHERE ""device_id"" = @deviceId";
    }
}
