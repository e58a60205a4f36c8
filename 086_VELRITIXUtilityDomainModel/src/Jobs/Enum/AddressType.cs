/*
 * Destination address kinds, numbered implicitly 0 to 6; each of these members has a localization
 * key ending in its own number, so reordering would separate a member from its matching key.
 */
namespace VELRITIX.Utility.DomainModel.Jobs.Enum
{
    public enum AddressType
    {
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_job_address_type_0")]
        EMAIL_ADDRESS,
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_job_address_type_1")]
        FTP,
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_job_address_type_2")]
        SMB,
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_job_address_type_3")]
        HOST_NAME,
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_job_address_type_4")]
        FAX_NUMBER,
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_job_address_type_5")]
        IFAX_ADDRESS,
        /// <summary>
        /// Unknown below is an alias, also 6, but only the UNKNOWN field carries the key attribute.
        /// </summary>
        [OBROVIK.Utility.DomainModel.Attributes.LocalizationKey("str_lbl_job_address_type_6")]
        UNKNOWN,
        // Members the callers use.
        Unknown = UNKNOWN
    }
}
