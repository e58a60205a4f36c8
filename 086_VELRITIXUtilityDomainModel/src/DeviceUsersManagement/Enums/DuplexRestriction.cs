/*
 * Duplex limits for a user; values run 0 to 3 without aliases.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums
{
    public enum DuplexRestriction
    {
        Off = 0,
        Permit2SidedOnly = 1,
        // Members the callers use.
        PERMITTED = 2,
        PROHIBITED = 3
    }
}
