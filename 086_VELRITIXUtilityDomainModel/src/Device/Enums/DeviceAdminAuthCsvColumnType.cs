/*
 * Holds the values 0 to 4. Password (1), ADMIN_PASSWORD (2) and DeviceAdminPassword (4) are
 * distinct values.
 */
namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum DeviceAdminAuthCsvColumnType
{
    SerialNumber = 0,
    Password,
    // Members the callers use.
    ADMIN_PASSWORD = 2,
    COMMUNICATION_PASSWORD = 3,
    DeviceAdminPassword = 4
}
