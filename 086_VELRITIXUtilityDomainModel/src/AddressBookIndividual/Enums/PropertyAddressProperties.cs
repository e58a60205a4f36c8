namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum PropertyAddressProperties
    {
        /// <summary>
        /// Implicit numbering runs from 1 to 6, ending with UserList = 6.
        /// </summary>
        DepartmentID = 1,
        DisplayName,
        DisplayNameKana,
        Sharing,
        AccountList,
        UserList,
        // Members the callers use.
        ACCOUNT_NAME = 7,
        AUTH_USER = 8,
        IND_ID = 9,
        KANA = 10,
        NAME = 11,
        SHARING = Sharing
    }
}
