using VELRITIX.Utility.DomainModel.JobAccounting.Constants;

namespace VELRITIX.Worker.JobAccounting.Helpers;

/// <summary>
/// Column label keys of the account identity in the counter exports: the property id, appended to
/// "LBL_DEVICE_ACCOUNT_SETTINGS_PROPERTY_" as the worker service does for its operation results.
/// </summary>
public static class LabelAccountIdentifierKeys
{
    public const int ACCOUNT_ID_KEY = DeviceAccountPropertyIds.ACCOUNT_ID;
    public const int ACCOUNT_NAME_KEY = DeviceAccountPropertyIds.ACCOUNT_NAME;
}
