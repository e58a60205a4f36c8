/*
 * Property-entry field numbers 1 to 6, DepartmentID through UserList; the upper-case members are
 * second names for the same six values.
 */
namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum PropertyAddressProperties
    {
        DepartmentID = 1,
        DisplayName,
        DisplayNameKana,
        Sharing,
        AccountList,
        UserList,
        // Members the callers use.
        ACCOUNT_NAME = AccountList,
        AUTH_USER = UserList,
        IND_ID = DepartmentID,
        KANA = DisplayNameKana,
        NAME = DisplayName,
        SHARING = Sharing
    }
}
