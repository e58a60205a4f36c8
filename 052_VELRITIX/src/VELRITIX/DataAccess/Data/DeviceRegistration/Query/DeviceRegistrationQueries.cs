/*
 * Holds the SQL for the brand lookup, the registration flag update and the status update as
 * constants. The identifiers are unquoted, and registered_to_dordalix is set from the string
 * 'true'.
 */
namespace VELRITIX.DataAccess.Data.DeviceRegistration.Query;

public class DeviceRegistrationQueries
{
    public const string SelectBrandName = @"SELECT brand_name from Device where device_id=@deviceId";

    public const string UpdateDeviceRegistrationStatus = @"Update Device SET registered_to_dordalix='true',dordalix_registration_method=2 where device_id=@deviceId";

    internal const string UpdateStatusQuery = @"
                                                        UPDATE Device
                                                        SET status = @status
                                                        WHERE device_id = @deviceId";
}
