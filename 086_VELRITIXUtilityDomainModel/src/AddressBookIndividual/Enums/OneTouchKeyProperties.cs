/*
 * Individual one-touch key property numbers: DepartmentID 1, Id 2, DisplayName 3, AddressId 38,
 * AddressType 39; the upper-case members are second names for them.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum OneTouchKeyProperties
    {
        DepartmentID = 1,
        Id,
        DisplayName,
        AddressId = 38,AddressType,
        // Members the callers use.
        ADR_ID = AddressId,
        ADR_TYPE = AddressType,
        IND_ID = DepartmentID,
        PRIVATE_NAME = DisplayName,
        ID = Id
    }
}
