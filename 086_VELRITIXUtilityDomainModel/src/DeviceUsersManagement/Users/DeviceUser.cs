/*
 * Carries one device user's account, language, default-screen, use-restriction and
 * settings-permission values as a plain property bag with no logic. Every property uses the same
 * key in its DataMember and FromForm attributes. A field posted from an HTML form and the same
 * field in a data-contract message therefore share one key. EditDeviceUser and NewDeviceUser
 * derive from this class, and DeviceUserProperties carries the edit form together with device
 * constraint values.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract name editUser is also used by EditDeviceUser, so a serialized base object and a
    /// serialized edit object carry the same root name. Only DataMember properties belong to the
    /// contract, and every property here has one.
    /// </summary>
    [DataContract(Name = "editUser")]
    public class DeviceUser
    {
        #region User   
        [DataMember(Name = "userLogin")]
        [FromForm(Name = "userLogin")]
        public string UserLogin { get; set; }

        [DataMember(Name = "userName")]
        [FromForm(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "userNameKana")]
        [FromForm(Name = "userNameKana")]
        public string UserNameKana { get; set; }

        [DataMember(Name = "userPassword")]
        [FromForm(Name = "userPassword")]
        public string UserPassword { get; set; }

        [DataMember(Name = "userEmail")]
        [FromForm(Name = "userEmail")]
        public string UserEmail { get; set; }

        [DataMember(Name = "userDomainName")]
        [FromForm(Name = "userDomainName")]
        public string UserDomainName { get; set; }

        [DataMember(Name = "userAuthType")]
        [FromForm(Name = "userAuthType")]
        public string UserAuthType { get; set; }

        /// <summary>
        /// This is an int, so model binding leaves it at 0 when the form omits the field, and 0 is
        /// what an absent group id looks like.
        /// </summary>
        [DataMember(Name = "userGroupId")]
        [FromForm(Name = "userGroupId")]
        public int UserGroupId { get; set; }

        [DataMember(Name = "allowAdministratorAccess")]
        [FromForm(Name = "allowAdministratorAccess")]
        public bool AllowAdministratorAccess { get; set; }

        /// <summary>
        /// This flag is posted and serialized under its own key, separately from
        /// AllowAdministratorAccess above, and each of the two reads false when its field is
        /// absent.
        /// </summary>
        [DataMember(Name = "isAllowAdministratorAccessEnabled")]
        [FromForm(Name = "isAllowAdministratorAccessEnabled")]
        public bool IsAllowAdministratorAccessEnabled { get; set; }

        [DataMember(Name = "userAccountCode")]
        [FromForm(Name = "userAccountCode")]
        public string UserAccountCode { get; set; }

        [DataMember(Name = "userAccountId")]
        [FromForm(Name = "userAccountId")]
        public string UserAccountId { get; set; }

        /// <summary>
        /// The wire key defaultLanguageSetting drops the User prefix of the property name, so
        /// clients must post defaultLanguageSetting, not userDefaultLanguageSetting.
        /// </summary>
        [DataMember(Name = "defaultLanguageSetting")]
        [FromForm(Name = "defaultLanguageSetting")]
        public string UserDefaultLanguageSetting { get; set; }

        [DataMember(Name = "userLanguage")]
        [FromForm(Name = "userLanguage")]
        public string UserLanguage { get; set; }

        [DataMember(Name = "userKeyboardLanguage")]
        [FromForm(Name = "userKeyboardLanguage")]
        public string UserKeyboardLanguage { get; set; }

        /// <summary>
        /// The wire key is defaultSystemUserSetting, without the User prefix the property name has.
        /// </summary>
        [DataMember(Name = "defaultSystemUserSetting")]
        [FromForm(Name = "defaultSystemUserSetting")]
        public string UserDefaultSystemUserSetting { get; set; }

        [DataMember(Name = "defaultScreen")]
        [FromForm(Name = "defaultScreen")]
        public string DefaultScreen { get; set; }

        [DataMember(Name = "defaultAddressBook")]
        [FromForm(Name = "defaultAddressBook")]
        public string DefaultAddressBook { get; set; }

        [DataMember(Name = "defaultScreenForSendFax")]
        [FromForm(Name = "defaultScreenForSendFax")]
        public string DefaultScreenForSendFax { get; set; }

        [DataMember(Name = "idCardInformation")]
        [FromForm(Name = "idCardInformation")]
        public string IdCardInformation { get; set; }

        #endregion User   

        #region UserSupportFast
        [DataMember(Name = "defaultScreenForFavoritesApplication")]
        [FromForm(Name = "defaultScreenForFavoritesApplication")]
        public string DefaultScreenForFavoritesApplication { get; set; }

        /// <summary>
        /// This is posted and serialized as defaultApp, not defaultApplication.
        /// </summary>
        [DataMember(Name = "defaultApp")]
        [FromForm(Name = "defaultApp")]
        public string DefaultApplication { get; set; }

        /// <summary>
        /// The key keeps the spelling isDefaultApplicationEnabaled, and a form or message must use
        /// that exact key for the value to be read.
        /// </summary>
        [DataMember(Name = "isDefaultApplicationEnabaled")]
        [FromForm(Name = "isDefaultApplicationEnabaled")]
        public bool IsDefaultApplicationEnabaled { get; set; }
        #endregion UserSupportFast

        #region restrictUse
        /// <summary>
        /// Each restriction flag below is a bool that binds to false when its form field is absent,
        /// as an unchecked checkbox sends nothing.
        /// </summary>
        [DataMember(Name = "restrPrintBlackAndWhite")]
        [FromForm(Name = "restrPrintBlackAndWhite")]
        public bool RestrPrintBlackAndWhite { get; set; }

        [DataMember(Name = "restrPrintFullColor")]
        [FromForm(Name = "restrPrintFullColor")]
        public bool RestrPrintFullColor { get; set; }

        [DataMember(Name = "restrCopyBlackAndWhite")]
        [FromForm(Name = "restrCopyBlackAndWhite")]
        public bool RestrCopyBlackAndWhite { get; set; }

        [DataMember(Name = "restrCopySingleColor")]
        [FromForm(Name = "restrCopySingleColor")]
        public bool RestrCopySingleColor { get; set; }

        [DataMember(Name = "restrCopyFullColor")]
        [FromForm(Name = "restrCopyFullColor")]
        public bool RestrCopyFullColor { get; set; }


        [DataMember(Name = "restrFaxTX")]
        [FromForm(Name = "restrFaxTX")]
        public bool RestrFaxTX { get; set; }


        [DataMember(Name = "restrSend")]
        [FromForm(Name = "restrSend")]
        public bool RestrSend { get; set; }

        [DataMember(Name = "restrStoreInBox")]
        [FromForm(Name = "restrStoreInBox")]
        public bool RestrStoreInBox { get; set; }

        [DataMember(Name = "restrStoringInMemory")]
        [FromForm(Name = "restrStoringInMemory")]
        public bool RestrStoringInMemory { get; set; }

        /// <summary>
        /// The last three restrictions are enums from the Enums namespace rather than bools, so
        /// each takes one of several named values. An absent field leaves the enum at its zero
        /// value.
        /// </summary>
        [DataMember(Name = "restrDuplex")]
        [FromForm(Name = "restrDuplex")]
        public DuplexRestriction RestrDuplex { get; set; }

        [DataMember(Name = "restrCombine")]
        [FromForm(Name = "restrCombine")]
        public CombineRestriction RestrCombine { get; set; }

        [DataMember(Name = "restrEcoPrint")]
        [FromForm(Name = "restrEcoPrint")]
        public EcoPrintRestriction RestrEcoPrint { get; set; }

        #endregion restrictUse

        #region Setting accept 
        /// <summary>
        /// The pwrUser flags are bools posted one per key, and like the restriction flags they read
        /// false when absent.
        /// </summary>
        [DataMember(Name = "pwrUserPaperSetting")]
        [FromForm(Name = "pwrUserPaperSetting")]
        public bool PwrUserPaperSetting { get; set; }

        [DataMember(Name = "pwrUserAddressBook")]
        [FromForm(Name = "pwrUserAddressBook")]
        public bool PwrUserAddressBook { get; set; }

        [DataMember(Name = "pwrUserAuthJobAccInfo")]
        [FromForm(Name = "pwrUserAuthJobAccInfo")]
        public bool PwrUserAuthJobAccInfo { get; set; }

        [DataMember(Name = "pwrUserNetworkSetting")]
        [FromForm(Name = "pwrUserNetworkSetting")]
        public bool PwrUserNetworkSetting { get; set; }

        [DataMember(Name = "pwrUserBasicSetting")]
        [FromForm(Name = "pwrUserBasicSetting")]
        public bool PwrUserBasicSetting { get; set; }

        [DataMember(Name = "pwrUserAdvancedSetting")]
        [FromForm(Name = "pwrUserAdvancedSetting")]
        public bool PwrUserAdvancedSetting { get; set; }
        #endregion Setting accept 

        #region New All properties

        [DataMember(Name = "isIdCardActivated")]
        [FromForm(Name = "isIdCardActivated")]
        public bool IsIdCardActivated { get; set; }

        [DataMember(Name = "isDefaultAdmin")]
        [FromForm(Name = "isDefaultAdmin")]
        public bool IsDefaultAdmin { get; set; }

        /// <summary>
        /// Despite the Is prefix this is an int, so clients post a numeric value rather than true
        /// or false, and an absent field gives 0.
        /// </summary>
        [DataMember(Name = "isLDAPEnabled")]
        [FromForm(Name = "isLDAPEnabled")]
        public int IsLDAPEnabled { get; set; }

        [DataMember(Name = "cloudUserName")]
        [FromForm(Name = "cloudUserName")]
        public string CloudUserName { get; set; }

        [DataMember(Name = "oauth2UserName")]
        [FromForm(Name = "oauth2UserName")]
        public string OAuth2UserName { get; set; }

        [DataMember(Name = "oauth2Password")]
        [FromForm(Name = "oauth2Password")]
        public string OAuth2Password { get; set; }

        /// <summary>
        /// UserId is an int that is 0 when not posted. DeviceUserForList identifies a user by
        /// UserLogin and UserName instead, without this id.
        /// </summary>
        [DataMember(Name = "userId")]
        [FromForm(Name = "userId")]
        public int UserId { get; set; }

        #endregion New All properties

    }
}
