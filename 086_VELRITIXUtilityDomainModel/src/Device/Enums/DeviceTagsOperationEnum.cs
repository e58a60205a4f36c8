namespace VELRITIX.Utility.DomainModel.Device.Enums;

/// <summary>
/// How a tag update treats the tags a device already has: Replace drops them first, Add merges the
/// new ones in.
/// </summary>
public enum DeviceTagsOperationEnum
{
    Replace = 1,
    Add = 2,
}
