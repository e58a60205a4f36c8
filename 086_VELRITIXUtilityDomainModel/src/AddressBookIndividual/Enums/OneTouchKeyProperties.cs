namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum OneTouchKeyProperties
    {
        /// <summary>
        /// DepartmentID shifts Id to 2, while AddressId stays at 38 and AddressType at 39.
        /// </summary>
        DepartmentID = 1,
        Id,
        DisplayName,
        AddressId = 38,AddressType,
        // Members the callers use.
        ADR_ID = 40,
        ADR_TYPE = 41,
        IND_ID = 42,
        PRIVATE_NAME = 43,
        ID = Id
    }
}
