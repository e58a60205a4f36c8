/*
 * Sharing modes valued 0 to 5 in declaration order, On first, SharedForUsers last.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum SharingType
    {
        On,
        Off,
        SelectUsers,
        // Members the callers use.
        Private,
        SharedForAdmin,
        SharedForUsers
    }
}
