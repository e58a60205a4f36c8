namespace AuthenticationSettings
{
    /// <remarks/>
    internal class XmlNames
    {
        /// <remarks/>
        internal const string DeviceUserListElement = "DeviceUserList";

        /// <remarks/>
        internal const string DeviceUserListV52Element = "DeviceUserList_v5_2";

        /// <remarks/>
        internal const string DeviceUserListV52SimpleLoginsElement = "DeviceUserList_v5_2_SimpleLogins";

        #region Users

        #region User Xml Attributes

        /// <remarks/>
        internal const string TypeElement = "Type";

        /// <remarks/>
        internal const string UserElement = "User";

        #region User XmlArrayItem Attributes

        /// <remarks/>
        internal const string ItemElement = "Item";

        /// <remarks/>
        internal const string UserAccountCodeElement = "UserAccountCode";

        /// <remarks/>
        internal const string UserAccountIdElement = "UserAccountID";

        /// <remarks/>
        internal const string UserAuthorityElement = "UserAuthority";

        /// <remarks/>
        internal const string UserDefaultAddressBookTypeElement = "UserDefaultAdressBookType";

        /// <remarks/>
        internal const string UserDefaultOperationElement = "UserDefaultOperation";

        /// <remarks/>
        internal const string UserDefaultSendOperationElement = "UserDefaultSendOperation";

        /// <remarks/>
        internal const string UserEmailElement = "UserEmail";

        /// <remarks/>
        internal const string UserDomainNameElement = "UserDomainName";

        /// <remarks/>
        internal const string UserAuthTypeElement = "UserAuthType";

        /// <remarks/>
        internal const string UserGroupIdElement = "UserGroupID";

        /// <remarks/>
        internal const string IsLdapEnabledElement = "IsLDAPEnabled";

        /// <remarks/>
        internal const string UserIdCardInformationElement = "UserIdCardInformation";

        /// <remarks/>
        internal const string UserLanguageElement = "UserLanguage";

        /// <remarks/>
        internal const string UserKeyboardLanguageElement = "UserKeyboardLanguage";

        /// <remarks/>
        internal const string UserLoginElement = "UserLogin";

        /// <remarks/>
        internal const string UserNameElement = "UserName";

        /// <remarks/>
        internal const string UserNameKanaElement = "UserNameKana";

        /// <remarks/>
        internal const string NetworkGroupXmlHandler = "UserPassword";

        /// <remarks/>
        internal const string SecurityPolicyXmlHandler = "UserRCopyBlackAndWhite";

        /// <remarks/>
        internal const string UserRCopyFullColorElement = "UserRCopyFullColor";

        /// <remarks/>
        internal const string UserRCopyPrintCombineElement = "UserRCopyPrintCombine";

        /// <remarks/>
        internal const string UserRCopyPrintDuplexElement = "UserRCopyPrintDuplex";

        /// <remarks/>
        internal const string UserRCopyPrintEcoElement = "UserRCopyPrintEco";

        /// <remarks/>
        internal const string UserRCopySingleColorElement = "UserRCopySingleColor";

        /// <remarks/>
        internal const string UserRFaxTxElement = "UserRFaxTX";

        /// <remarks/>
        internal const string UserRPrintBlackAndWhiteElement = "UserRPrintBlackAndWhite";

        /// <remarks/>
        internal const string UserRPrintFullColorElement = "UserRPrintFullColor";

        /// <remarks/>
        internal const string UserRSendElement = "UserRSend";

        /// <remarks/>
        internal const string UserRStoringInBoxElement = "UserRStoringInBox";

        /// <remarks/>
        internal const string UserRStoringInMemoryElement = "UserRStoringInMemory";

        /// <remarks/>
        internal const string PowerUserPaperSettingElement = "PowerUserPaperSetting";

        /// <remarks/>
        internal const string PowerUserAddressBookElement = "PowerUserAddressBook";

        /// <remarks/>
        internal const string PowerUserAuthJobAccDocBoxElement = "PowerUserAuthJobAccDocBox";

        /// <remarks/>
        internal const string PowerUserNetworkSettingElement = "PowerUserNetworkSetting";

        /// <remarks/>
        internal const string PowerUserBasicSettingElement = "PowerUserBasicSetting";

        /// <remarks/>
        internal const string PowerUserAdvanceSettingElement = "PowerUserAdvanceSetting";

        /// <remarks/>
        internal const string OAuth2UsernameElement = "OAuth2Username";

        /// <remarks/>
        internal const string OAuth2PasswordElement = "OAuth2Password";

        #endregion

        /// <remarks/>
        internal const string UserValueElement = "UserValue";

        /// <remarks/>
        internal const string ValueElement = "value";

        /// <remarks/>
        internal const string UserDefaultApplicationNameElement = "UserDefaultApplicationName";
        #endregion

        #endregion

        #region Settings
        /// <remarks/>
        internal const string DefaultLanguageSettingElement = "DefaultLanguageSetting";

        /// <remarks/>
        internal const string DefaultSystemUserSettingElement = "DefaultSystemUserSetting";
        #endregion

        #region Simple logins

        /// <remarks/>
        internal const string SimpleLoginElement = "SimpleLogin";

        /// <remarks/>
        internal const string SimpleLoginAuthenticationModeElement = "SimpleLoginAuthenticationMode";

        /// <remarks/>
        internal const string SimpleLoginIconElement = "SimpleLoginIcon";

        /// <remarks/>
        internal const string SimpleLoginLoginPasswordElement = "SimpleLoginLoginPassword";

        /// <remarks/>
        internal const string SimpleLoginLoginUserNameElement = "SimpleLoginLoginUserName";

        /// <remarks/>
        internal const string SimpleLoginNameElement = "SimpleLoginName";

        /// <remarks/>
        internal const string SimpleLoginNumberElement = "SimpleLoginNumber";

        /// <remarks/>
        internal const string SimpleLoginPasswordLoginElement = "SimpleLoginPasswordLogin";

        #endregion
    }
}
