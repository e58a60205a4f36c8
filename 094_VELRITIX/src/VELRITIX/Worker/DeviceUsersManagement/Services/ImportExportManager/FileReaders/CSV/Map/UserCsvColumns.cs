/*
 * Holds the column header names that user CSV import and export use as keys. UserFormaters uses
 * them both as keys of its formater dictionary and as switch labels in IsModelSupported, where
 * they are compared with PropertyInfo names. A constant's value, not its identifier, is what must
 * equal the matching property name. UserKeyboardLanguage appears only in IsModelSupported and
 * never gets its own formater.
 */
namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV.Map
{
    /// <summary>
    /// Class that contains supported header for user export/import
    /// </summary>
    internal class UserCsvColumns
    {
        internal const string UserAccountCode = "UserAccountCode";
        internal const string UserAccountId = "UserAccountId";
        internal const string RestrCombine = "RestrCombine";
        internal const string RestrCopyBlackAndWhite = "RestrCopyBlackAndWhite";
        internal const string RestrCopyFullColor = "RestrCopyFullColor";
        internal const string RestrCopySingleColor = "RestrCopySingleColor";
        internal const string RestrDuplex = "RestrDuplex";
        internal const string RestrEcoPrint = "RestrEcoPrint";
        internal const string RestrFaxTX = "RestrFaxTX";
        internal const string RestrPrintBlackAndWhite = "RestrPrintBlackAndWhite";
        internal const string RestrPrintFullColor = "RestrPrintFullColor";
        internal const string RestrSend = "RestrSend";
        internal const string RestrStoreInBox = "RestrStoreInBox";
        internal const string RestrStoringInMemory = "RestrStoringInMemory";
        /// <summary>
        /// The identifier drops the "User" prefix but the header text keeps it, so lookups and
        /// switch matches use "UserDefaultAddressBook".
        /// </summary>
        internal const string DefaultAddressBook = "UserDefaultAddressBook";
        internal const string UserDefaultExternalAddressBook = "UserDefaultExternalAddressBook";
        internal const string UserDefaultOperation = "UserDefaultOperation";
        internal const string UserLanguage = "UserLanguage";
        internal const string UserKeyboardLanguage = "UserKeyboardLanguage";
        internal const string UserSendDefaultOperation = "UserSendDefaultOperation";
        internal const string AllowAdministratorAccess = "AllowAdministratorAccess";
        internal const string UserEmail = "UserEmail";
        internal const string UserDomainName = "UserDomainName";
        internal const string UserAuthType = "UserAuthType";
        internal const string UserGroupId = "UserGroupId";
        internal const string IsLDAPEnabled = "IsLDAPEnabled";
        /// <summary>
        /// As with DefaultAddressBook, the stored header text is "UserIdCardInformation", not the
        /// identifier.
        /// </summary>
        internal const string IdCardInformation = "UserIdCardInformation";
        internal const string OAuth2UserName = "OAuth2UserName";
        internal const string OAuth2Password = "OAuth2Password";
        internal const string IsDefaultAdmin = "IsDefaultAdmin";
        internal const string UserLogin = "UserLogin";
        internal const string UserPassword = "UserPassword";
        internal const string UserNameKana = "UserNameKana";
        /// <summary>
        /// The header text is "UserDefaultApplication"; no formater in UserFormaters is registered
        /// for it, and IsModelSupported treats it as supported through its default branch.
        /// </summary>
        internal const string DefaultApplication = "UserDefaultApplication";
        internal const string UserName = "UserName";
        internal const string UserNewLogin = "UserNewLogin";
        internal const string IsChangePassword = "IsChangePassword";
        internal const string UserAuthority = "UserAuthority";
        internal const string RestrPowerUserPaperSetting = "RestrPowerUserPaperSetting";
        internal const string RestrPowerUserAddressBook = "RestrPowerUserAddressBook";
        internal const string RestrPowerUserAuthJobAccDocBox = "RestrPowerUserAuthJobAccDocBox";
        internal const string RestrPowerUserNetworkSetting = "RestrPowerUserNetworkSetting";
        internal const string RestrPowerUserBasicSetting = "RestrPowerUserBasicSetting";
        internal const string RestrPowerUserAdvanceSetting = "RestrPowerUserAdvanceSetting";
        /// <summary>
        /// UserGroupID and UserGroupId differ only in letter case, so they are separate keys in the
        /// case-sensitive formater dictionary and separate switch labels.
        /// </summary>
        internal const string UserGroupID = "UserGroupID";
        /// <summary>
        /// The Rest-prefixed names are distinct strings from the Restr-prefixed ones above. Only
        /// the Restr forms get on/off formaters, and IsModelSupported returns true for the Rest
        /// forms through its default branch.
        /// </summary>
        internal const string RestPowerUserPaperSetting = "RestPowerUserPaperSetting";
        internal const string RestPowerUserAddressBook = "RestPowerUserAddressBook";
        internal const string RestPowerUserAuthJobAccDocBox = "RestPowerUserAuthJobAccDocBox";
        internal const string RestPowerUserNetworkSetting = "RestPowerUserNetworkSetting";
        internal const string RestPowerUserBasicSetting = "RestPowerUserBasicSetting";
        internal const string RestPowerUserAdvanceSetting = "RestPowerUserAdvanceSetting";
    }
}
