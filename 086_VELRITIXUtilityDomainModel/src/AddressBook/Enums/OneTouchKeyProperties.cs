/*
 * One-touch key property numbers: Id 1, DisplayName 2, AddressId 38, AddressType 39.
 */
namespace VELRITIX.Utility.DomainModel.AddressBook.Enums
{
    public enum OneTouchKeyProperties
    {
        Id = 1,
        DisplayName,
        AddressId = 38,AddressType
    }
}
