namespace VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums
{
    public enum GroupAddressProperties
    {
        /// <summary>
        /// DepartmentID takes 1, so Id is 2 and DisplayName 3. The values from 33 on match the
        /// shared book.
        /// </summary>
        DepartmentID = 1,
        Id,
        DisplayName,
        DisplayNameKana,
        IdFTP = 33,IdSMB,IdFAX,IdMail,IdIFax
    }
}
