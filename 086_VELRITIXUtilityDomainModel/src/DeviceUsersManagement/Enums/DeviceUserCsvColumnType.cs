namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums
{
    /// <summary>
    /// Only the first and last members have explicit numbers. The rest count up from 0 to 42 in
    /// source order, so inserting a member in the middle renumbers all later columns. Unknown is
    /// fixed at 100, clear of that range.
    /// </summary>
    public enum DeviceUserCsvColumnType
    {
        UserName = 0,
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
        /// <summary>
        /// OAuth2Password is 42, the last implicitly numbered column. Append new columns after it
        /// to keep existing numbers.
        /// </summary>
        OAuth2Password,
        Unknown = 100,
        // Members the callers use.
        IdCardInformation = 101,
        NONE = 102,
        UserAllowAdministratorAccess = 103,
        UserChangePassword = 104,
        UserIsDefaultAdmin = 105,
        UserRestrictionCombine = 106,
        UserRestrictionCopyBlackAndWhite = 107,
        UserRestrictionCopyFullColor = 108,
        UserRestrictionCopySingleColor = 109,
        UserRestrictionDuplex = 110,
        UserRestrictionEcoPrint = 111,
        UserRestrictionFaxTX = 112,
        UserRestrictionPowerUserAddressBook = 113,
        UserRestrictionPowerUserAdvanceSetting = 114,
        UserRestrictionPowerUserAuthJobAccDocBox = 115,
        UserRestrictionPowerUserBasicSetting = 116,
        UserRestrictionPowerUserNetworkSetting = 117,
        UserRestrictionPowerUserPaperSetting = 118,
        UserRestrictionPrintBlackAndWhite = 119,
        UserRestrictionPrintFullColor = 120,
        UserRestrictionSend = 121,
        UserRestrictionStoreInBox = 122,
        UserRestrictionStoringInMemory = 123
    }
}
