/*
 * Columns of a device-user CSV file; every member but Unknown takes its number implicitly,
 * UserName 0 up to OAuth2Password 42, so each value follows from its position.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums
{
    public enum DeviceUserCsvColumnType
    {
        UserName = 0,
        /// <summary>
        /// Inserting or reordering a member here shifts every later number, changing what any
        /// stored value means.
        /// </summary>
        UserLogin,
        UserPassword,
        UserEmail,
        UserDomainName,
        UserAuthType,
        UserGroupId,
        UserAuthority,
        UserAccountCode,
        UserAccountId,
        UserNewLogin,
        UserNameKana,
        IsChangePassword,
        IsDefaultAdmin,
        UserLanguage,
        UserKeyboardLanguage,
        UserDefaultOperation,
        UserDefaultAddressBook,
        UserDefaultExternalAddressBook,
        UserSendDefaultOperation,
        UserIdCardInformation,
        UserDefaultApplication,
        RestrPrintBlackAndWhite,
        RestrPrintFullColor,
        RestrCopyBlackAndWhite,
        RestrCopySingleColor,
        RestrCopyFullColor,
        RestrDuplex,
        RestrCombine,
        RestrEcoPrint,
        RestrFaxTX,
        RestrSend,
        RestrStoreInBox,
        RestrStoringInMemory,
        RestrPowerUserPaperSetting,
        RestrPowerUserAddressBook,
        RestrPowerUserAuthJobAccDocBox,
        RestrPowerUserNetworkSetting,
        RestrPowerUserBasicSetting,
        RestrPowerUserAdvanceSetting,
        IsLDAPEnabled,
        OAuth2UserName,
        OAuth2Password,
        /// <summary>
        /// Unknown is fixed at 100, leaving 43 to 99 without a name.
        /// </summary>
        Unknown = 100
    }
}
