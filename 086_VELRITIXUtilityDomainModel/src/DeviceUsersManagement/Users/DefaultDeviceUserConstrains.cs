namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    using System.Collections.Generic;

    /// <summary>
    ///  constraints defined by the device for Users Management.
    /// </summary>
    public class DefaultDeviceUserConstrains
    {
        /// <summary>
        /// Gets or sets MaxUsers
        /// </summary>
        public int MaxUsers { get; set; }
        /// <summary>
        /// Gets or sets Account Values
        /// </summary>
        public List<AccountValue> Accounts { get; set; }
        /// <summary>
        /// Gets or sets list AllLanguages
        /// </summary>
        public List<string> AllLanguagesList { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsAllLanguagesSupported is enable
        /// </summary>
        public bool IsAllLanguagesSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsLanguageUseDeviceSettingSupported is enable
        /// </summary>
        public bool IsLanguageUseDeviceSettingSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsAllKeyboardLanguagesSupported is enable
        /// </summary>
        public bool IsAllKeyboardLanguagesSupported { get; set; }
        /// <summary>
        /// Gets or sets list AllKeyboardLanguages
        /// </summary>
        public List<string> AllKeyboardLanguagesList { get; set; }
        /// <summary>
        /// Gets or sets list DefaultScreen
        /// </summary>
        public List<string> DefaultScreenList { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsDefaultScreenSupported is enable
        /// </summary>
        public bool IsDefaultScreenSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsDefaultScreenUseDeviceSettingSupported is enable
        /// </summary>
        public bool IsDefaultScreenUseDeviceSettingSupported { get; set; }
        /// <summary>
        /// Gets or sets list DefaultScreen For Send Fax
        /// </summary>
        public List<string> DefaultScreenForSendFaxList { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsDefaultScreenForSendFaxSupported is enable
        /// </summary>
        public bool IsDefaultScreenForSendFaxSupported { get; set; }
        /// <summary>
        /// Gets or sets list Default Address Book modes
        /// </summary>
        public List<string> DefaultAddressBookList { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsDefaultAddressBookSupported is enable
        /// </summary>
        public bool IsDefaultAddressBookSupported { get; set; }
        /// <summary>
        /// Gets or sets list DefaultScreenForFavoritesApp
        /// </summary>
        public List<string> DefaultScreenForFavoritesAppList { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsDefaultScreenForFavoritesAppSupported is enable
        /// </summary>
        public bool IsDefaultScreenForFavoritesAppSupported { get; set; }
        /// <summary>
        /// Gets or sets list Default APP
        /// </summary>
        public List<string> DefaultAppList { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsDefaultAppSupported is enable
        /// </summary>
        public bool IsDefaultAppSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsIdCardSupported is enable
        /// </summary>
        public bool IsIdCardSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsIdCardActivated is enable
        /// </summary>
        public bool IsIdCardActivated { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPrintBlackAndWhite is enable
        /// </summary>
        public bool SupportPrintBlackAndWhite { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPrintFullColor is enable
        /// </summary>
        public bool SupportPrintFullColor { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportCopyBlackAndWhite is enable
        /// </summary>
        public bool SupportCopyBlackAndWhite { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportCopySingleColor is enable
        /// </summary>
        public bool SupportCopySingleColor { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportCopyFullColor is enable
        /// </summary>
        public bool SupportCopyFullColor { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportFaxTx is enable
        /// </summary>
        public bool SupportFaxTx { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportSend is enable
        /// </summary>
        public bool SupportSend { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportStoreInBox is enable
        /// </summary>
        public bool SupportStoreInBox { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportStoringInBoxCheckingwithJobBox is enable
        /// </summary>
        public bool SupportStoringInBoxCheckingwithJobBox { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportStoringInMemory is enable
        /// </summary>
        public bool SupportStoringInMemory { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPowerUserPaperSetting is enable
        /// </summary>
        public bool SupportPowerUserPaperSetting { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPowerUserAddressBook is enable
        /// </summary>
        public bool SupportPowerUserAddressBook { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPowerUserAuthJobAccDocBox is enable
        /// </summary>
        public bool SupportPowerUserAuthJobAccDocBox { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPowerUserNetworkSetting is enable
        /// </summary>
        public bool SupportPowerUserNetworkSetting { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPowerUserBasicSetting is enable
        /// </summary>
        public bool SupportPowerUserBasicSetting { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportPowerUserAdvanceSetting is enable
        /// </summary>
        public bool SupportPowerUserAdvanceSetting { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportDuplex is enable
        /// </summary>
        public bool SupportDuplex { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportCombine is enable
        /// </summary>
        public bool SupportCombine { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether SupportEcoPrint is enable
        /// </summary>
        public bool SupportEcoPrint { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsEmailSupported is enable
        /// </summary>
        public bool IsEmailSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsJobAuthorizationSettingsSupported is enable
        /// </summary>
        public bool IsJobAuthorizationSettingsSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsPowerUserSettingsSupported is enable
        /// </summary>
        public bool IsPowerUserSettingsSupported { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether IsPowerUserDefaultUserName is enable
        /// </summary>
        public bool IsPowerUserDefaultUserName { get; set; }
        /// <summary>
        /// Gets or sets LoginMaxLength
        /// </summary>
        public int LoginMaxLength { get; set; }
        /// <summary>
        /// Gets or sets UserNameMaxLength
        /// </summary>
        public int UserNameMaxLength { get; set; }
        /// <summary>
        /// Gets or sets UserPassMaxLength
        /// </summary>
        public int UserPassMaxLength { get; set; }
        /// <summary>
        /// Gets or sets UserEmailMaxLength
        /// </summary>
        public int UserEmailMaxLength { get; set; }
        /// <summary>
        /// Gets or sets SubnameMaxLength
        /// </summary>
        public int SubnameMaxLength { get; set; }
        /// <summary>
        /// Gets or sets OAuth2UserNameMaxLength
        /// </summary>
        public int OAuth2UserNameMaxLength { get; set; }
        /// <summary>
        /// Gets or sets OAuth2PasswordMaxLength
        /// </summary>
        public int OAuth2PasswordMaxLength { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device allows the default administrator to be deleted.
        /// </summary>
        public bool IsDeleteDefaultAdminAllowed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether UserName is supported.
        /// </summary>
        public bool IsUserNameSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether AccountName is supported.
        /// </summary>
        public bool IsAccountNameSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether CloudUserName is supported.
        /// </summary>
        public bool IsCloudUserNameSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether CloudUserName is displayed for network user only.
        /// </summary>
        public bool IsCloudUserNameDisplayedForNetworkUserOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether OAuth2 is supported.
        /// </summary>
        public bool IsOAuth2Supported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether OAuth2 is enabled.
        /// </summary>
        public bool IsOAuth2Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether AccountId is supported.
        /// </summary>
        public bool IsAccountIdSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Authority is supported.
        /// </summary>
        public bool IsAuthoritySupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether users has been authenticated.
        /// </summary>
        public bool IsAuthenticated { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether personalization is supported for network user only.
        /// </summary>
        public bool IsSupportPersonalizationForNetworkUserOnly { get; set; }
    }
}
