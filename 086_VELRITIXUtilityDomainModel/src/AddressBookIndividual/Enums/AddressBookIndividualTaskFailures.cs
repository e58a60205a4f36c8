/*
 * Failure reasons for individual address book tasks; one member, valued 0.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum AddressBookIndividualTaskFailures
    {
        OneTouchKeysNotSupported,
    }
}
