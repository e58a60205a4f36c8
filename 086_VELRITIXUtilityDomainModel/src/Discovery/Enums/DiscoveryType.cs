/*
 * Kind of discovery run; None is 0, so an unset value reads as None.
 */
namespace VELRITIX.Utility.DomainModel.Discovery.Enums
{
    public enum DiscoveryType
    {
        None = 0,
        InitialSetup = 1,
        ManualDiscovery = 2,
        PeriodicDiscovery = 3,
        DeviceListSync = 4,
        // Members the callers use.
        DordalixSync = 5,
        Partial = 6
    }
}
