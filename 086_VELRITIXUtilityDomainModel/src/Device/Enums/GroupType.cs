/*
 * Lists grouping criteria from 0 (None) to 7, with no gaps.
 */
namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum GroupType
{
    None = 0,
    Firmware = 1,
    DocumentBox = 2,
    ModelGroupId = 3,
    // Members the callers use.
    ClusterName = 4,
    DeviceConnectionType = 5,
    ModelDrumUntCase = 6,
    ModelTonerCase = 7
}
