namespace VELRITIX.Worker.JobAccounting.Helpers;

/// <summary>
/// Column label keys of the device identity in the counter exports: the device account setting
/// id as text (DeviceAccountSettings.MODEL_NAME 0x101, IP_ADDRESS 0x102).
/// </summary>
public static class LabelJobIdentifierKeys
{
    public const string LABEL_MODEL_NAME_KEY = "257";
    public const string LABEL_IP_ADDRESS_KEY = "258";

    // No caller fixes the id below (0x7B85).
    public const string LABEL_HOSTNAME_KEY = "31621";
}
