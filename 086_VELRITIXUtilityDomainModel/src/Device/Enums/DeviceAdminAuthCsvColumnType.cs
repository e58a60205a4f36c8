namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum DeviceAdminAuthCsvColumnType
{
    /// <summary>
    /// The values match the column positions, counted from 0.
    /// </summary>
    SerialNumber = 0,
    Password
}
