/*
 * Unit types 0 to 9 are implicit, so the explicit values 10 to 13 follow FUSER (9) with no gap.
 */
namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum DefaultUnitType
{
    DRUM_K = 0,

    DRUM_C,

    DRUM_M,

    DRUM_Y,

    DEVELOPER_K,

    DEVELOPER_C,

    DEVELOPER_M,

    DEVELOPER_Y,

    INTERMEDIATE_TRANSFER,

    FUSER,
    // Members the callers use.
    ImageLogGenerator = 10,
    LegacyScan = 11,
    Ocr = 12,
    Standard = 13
}
