/*
 * Lists link modes 0 to 8, then 9 to 19. Base100_Full (12) and Base100Full (16) are separate
 * values, as are Base1000_BASE_T (14) and Base1000T (15).
 */
namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum EthernetModeType
{
    ETH_NO_LINK = 0,
    ETH_10BASE_HALF = 1,
    ETH_10BASE_FULL = 2,
    ETH_100BASE_HALF = 3,
    ETH_100BASE_FULL = 4,
    ETH_1000BASE = 5,
    ETH_10GBASE = 6,
    ETH_40GBASE = 7,
    ETH_100GBASE = 8,
    // Members the callers use.
    Auto = 9,
    Base10_Full = 10,
    Base10_Half = 11,
    Base100_Full = 12,
    Base100_Half = 13,
    Base1000_BASE_T = 14,
    Base1000T = 15,
    Base100Full = 16,
    Base100Half = 17,
    Base10Full = 18,
    Base10Half = 19
}
