/*
 * Failure reasons for address book tasks; one member, valued 0.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook.Enums
{
    public enum AddressBookTaskFailures
    {
        OneTouchKeysNotSupported,
    }
}
