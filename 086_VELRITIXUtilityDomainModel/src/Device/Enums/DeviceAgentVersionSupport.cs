/*
 * Holds the values 0 to 8. A range check such as value >= Version1_4_or_newer also admits the
 * non-version members 4 to 8.
 */
namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum DeviceAgentVersionSupport
{
    Legacy = 0,
    Version1_0_or_1_1,
    Version1_2_or_1_3,
    Version1_4_or_newer,
    // Members the callers use.
    DocumentRelay = 4,
    DocumentWarehouse = 5,
    NotSupported = 6,
    Tdrs = 7,
    VersionNoSupport = 8
}
