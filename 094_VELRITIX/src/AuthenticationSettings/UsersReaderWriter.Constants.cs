/*
 * Holds user column names as compile-time constants whose values equal their identifiers. This
 * lets UserColumnMapper.IsSupporting use them as switch cases and UsersImporter.ReadUsers compare
 * parsed field names against them.
 */
namespace AuthenticationSettings
{
    internal class ColumnNames
    {
        /// <summary>
        /// Comparisons against these strings use ordinal, case-sensitive string equality, so a
        /// column only matches when its spelling is exactly the same.
        /// </summary>
        internal const string UserAccountCode = "UserAccountCode";

        internal const string UserAccountId = "UserAccountId";

        internal const string RestrCombine = "RestrCombine";

        internal const string RestrCopyBlackAndWhite = "RestrCopyBlackAndWhite";

        internal const string RestrCopyFullColor = "RestrCopyFullColor";

        internal const string RestrCopySingleColor = "RestrCopySingleColor";

        internal const string RestrDuplex = "RestrDuplex";

        internal const string RestrEcoPrint = "RestrEcoPrint";

        /// <summary>
        /// IsSupporting treats this column as supported only when the model supports fax sending
        /// and the fax-board flag is set.
        /// </summary>
        internal const string RestrFaxTX = "RestrFaxTX";

        internal const string RestrPrintBlackAndWhite = "RestrPrintBlackAndWhite";

        internal const string RestrPrintFullColor = "RestrPrintFullColor";

        internal const string RestrSend = "RestrSend";

        internal const string RestrStoreInBox = "RestrStoreInBox";

        internal const string RestrStoringInMemory = "RestrStoringInMemory";

        internal const string UserDefaultAddressBook = "UserDefaultAddressBook";

        /// <summary>
        /// IsSupporting returns true for this column without consulting the model.
        /// </summary>
        internal const string UserDefaultExternalAddressBook = "UserDefaultExternalAddressBook";

        internal const string UserDefaultOperation = "UserDefaultOperation";

        internal const string UserLanguage = "UserLanguage";

        /// <summary>
        /// IsSupporting checks UserKeyboardLanguageSetting for this name, but Build registers no
        /// formatter for it. When supported it has no map entry; when unsupported it gets the
        /// hidden formatter.
        /// </summary>
        internal const string UserKeyboardLanguage = "UserKeyboardLanguage";

        internal const string UserSendDefaultOperation = "UserSendDefaultOperation";

        internal const string AllowAdministratorAccess = "AllowAdministratorAccess";

        internal const string UserEmail = "UserEmail";

        internal const string UserDomainName = "UserDomainName";

        internal const string UserAuthType = "UserAuthType";

        internal const string UserGroupId = "UserGroupId";

        internal const string IsLDAPEnabled = "IsLDAPEnabled";
        internal const string UserIdCardInformation = "UserIdCardInformation";
        internal const string OAuth2UserName = "OAuth2UserName";

        /// <summary>
        /// ReadUsers logs "***" instead of the cell value when validation fails for this column or
        /// for UserPassword.
        /// </summary>
        internal const string OAuth2Password = "OAuth2Password";
        internal const string IsDefaultAdmin = "IsDefaultAdmin";

        internal const string UserLogin = "UserLogin";

        internal const string UserPassword = "UserPassword";
        internal const string UserNameKana = "UserNameKana";
        internal const string UserDefaultApplication = "UserDefaultApplication";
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
        /// Differs from UserGroupId only in letter case, and the two are distinct keys under
        /// case-sensitive comparison.
        /// </summary>
        internal const string UserGroupID = "UserGroupID";

        /// <summary>
        /// The Rest-prefixed names below are distinct from the Restr-prefixed ones; IsSupporting
        /// only has cases for the Restr forms.
        /// </summary>
        internal const string RestPowerUserPaperSetting = "RestPowerUserPaperSetting";

        internal const string RestPowerUserAddressBook = "RestPowerUserAddressBook";

        internal const string RestPowerUserAuthJobAccDocBox = "RestPowerUserAuthJobAccDocBox";

        internal const string RestPowerUserNetworkSetting = "RestPowerUserNetworkSetting";

        internal const string RestPowerUserBasicSetting = "RestPowerUserBasicSetting";

        internal const string RestPowerUserAdvanceSetting = "RestPowerUserAdvanceSetting";
    }
}
