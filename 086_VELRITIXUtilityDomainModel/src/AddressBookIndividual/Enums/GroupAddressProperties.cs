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
        IdFTP = 33,IdSMB,IdFAX,IdMail,IdIFax,
        // Members the callers use.
        FAX_ID = 38,
        FTP_ID = 39,
        IFAX_ID = 40,
        IND_ID = 41,
        MAIL_ID = 42,
        PRIVATE_NAME_KANA = 43,
        PRIVATE_NAME = 44,
        SMB_ID = 45,
        ID = Id
    }
}
