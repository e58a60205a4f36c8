namespace VELRITIX.Utility.DomainModel.Device.Enums;

public enum EthernetModeType
{
    /// <summary>
    /// 0 means no link; higher values mean faster links, from 1 up to 8.
    /// </summary>
    ETH_NO_LINK = 0,
    ETH_10BASE_HALF = 1,
    ETH_10BASE_FULL = 2,
    ETH_100BASE_HALF = 3,
    ETH_100BASE_FULL = 4,
    ETH_1000BASE = 5,
    ETH_10GBASE = 6,
    ETH_40GBASE = 7,
    ETH_100GBASE = 8
}
