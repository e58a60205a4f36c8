using System;
using System.Globalization;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    /// <summary>
    /// Writes the device user list file in the "DeviceUserList_v5_2_SimpleLogins" layout that
    /// XmlUserReader reads: one Item element per user (Type="User") and per simple login
    /// (Type="SimpleLogin"), every value an attribute of its Item. A value that is null is left
    /// out, so the reader falls back to its default for it.
    /// </summary>
    internal class XmlUserWriter
    {
        /// <summary>
        /// Root attribute holding the model name of the device the file was written for. The
        /// reader does not look at it.
        /// </summary>
        private const string XML_MODEL_NAME = "ModelName";

        private readonly Lazy<ILogger<XmlUserWriter>> lazyLogger = IoC.Instance().GetLazy<ILogger<XmlUserWriter>>();

        private ILogger<XmlUserWriter> log
        {
            get { return lazyLogger.Value; }
        }

        /// <summary>
        /// Passwords in the submit model are protected; the file holds them plain, as the reader
        /// protects what it reads (see XmlUserReader.UnprotectPassword).
        /// </summary>
        private readonly EncryptionDesHelper decryptor = new EncryptionDesHelper(false);

        private readonly string modelName;

        public XmlUserWriter(string modelName)
        {
            this.modelName = modelName;
        }

        /// <summary>
        /// Builds the document from the new users and the added simple logins. Either model may be
        /// null. The fax transmission restriction is written only when the device has a fax board.
        /// </summary>
        public XmlDocument CreateDocument(SubmitUserModel userModel, SubmitSimpleLoginKeyModel simpleLoginModel, bool isFaxBoardInstalled)
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));

            XmlElement root = document.CreateElement(Constants.XML_MAIN_SECTION_V5_2_SIMPLELOGINS);
            if (!string.IsNullOrEmpty(modelName))
            {
                root.SetAttribute(XML_MODEL_NAME, modelName);
            }
            document.AppendChild(root);

            if (userModel != null && userModel.NewUsers != null)
            {
                foreach (EditDeviceUser user in userModel.NewUsers)
                {
                    root.AppendChild(CreateUserItem(document, user, isFaxBoardInstalled));
                }
            }

            if (simpleLoginModel != null && simpleLoginModel.AddValues != null)
            {
                foreach (SimpleLoginValue login in simpleLoginModel.AddValues)
                {
                    root.AppendChild(CreateSimpleLoginItem(document, login));
                }
            }

            return document;
        }

        private XmlElement CreateUserItem(XmlDocument document, EditDeviceUser user, bool isFaxBoardInstalled)
        {
            XmlElement item = document.CreateElement(Constants.XML_ITEM);
            item.SetAttribute(Constants.XML_TYPE, Constants.XML_USER);

            SetAttribute(item, Constants.XML_USER_ACCOUNT_ID, user.UserAccountId);
            SetAttribute(item, Constants.XML_USER_ACCOUNT_CODE, user.UserAccountCode);

            ushort authority = (ushort)(user.AllowAdministratorAccess ? DeviceUserAuthority.Administrator : DeviceUserAuthority.User);
            SetAttribute(item, Constants.XML_USER_AUTHORITY, authority.ToString(CultureInfo.InvariantCulture));

            SetAttribute(item, Constants.XML_USER_EMAIL, user.UserEmail);
            SetAttribute(item, Constants.XML_USER_LOGIN, user.UserLogin);
            SetAttribute(item, Constants.XML_USER_NAME, user.UserName);
            SetAttribute(item, Constants.XML_USER_DOMAIN_NAME, user.UserDomainName);
            SetAttribute(item, Constants.XML_USER_AUTHENTICATION_TYPE, user.UserAuthType);
            SetAttribute(item, Constants.XML_USER_GROUP_ID, user.UserGroupId.ToString(CultureInfo.InvariantCulture));
            SetAttribute(item, Constants.XML_USER_ISLDAPENABLED, user.IsLDAPEnabled.ToString(CultureInfo.InvariantCulture));
            SetAttribute(item, Constants.XML_USER_NAME_KANA, user.UserNameKana);
            SetAttribute(item, Constants.XML_USER_PASSWORD, GetPlainPassword(user.UserPassword, user.UserLogin));

            SetAttribute(item, Constants.XML_OAUTH2_USERNAME, user.OAuth2UserName);
            SetAttribute(item, Constants.XML_OAUTH2_PASSWORD, GetPlainPassword(user.OAuth2Password, user.UserLogin));

            SetAttribute(item, Constants.XML_USER_LANGUAGE, user.UserLanguage);
            SetAttribute(item, Constants.XML_USER_KEYBOARD_LANGUAGE, user.UserKeyboardLanguage);
            SetAttribute(item, Constants.XML_USER_DEFAULT_OPERATION, user.DefaultScreen);
            SetAttribute(item, Constants.XML_USER_DEFAULT_SEND_OPERATION, user.DefaultScreenForSendFax);
            SetAttribute(item, Constants.XML_USER_ID_CARD_INFORMATION, user.IdCardInformation);
            SetAttribute(item, Constants.XML_USER_DEFAULT_ADDRESS_BOOK, user.DefaultAddressBook);

            SetAttribute(item, Constants.XML_USER_R_PRINT_BLACK_AND_WHITE, user.RestrPrintBlackAndWhite);
            SetAttribute(item, Constants.XML_USER_R_PRINT_FULL_COLOR, user.RestrPrintFullColor);
            SetAttribute(item, Constants.XML_USER_R_COPY_BLACK_AND_WHITE, user.RestrCopyBlackAndWhite);
            SetAttribute(item, Constants.XML_USER_R_COPY_SINGLE_COLOR, user.RestrCopySingleColor);
            SetAttribute(item, Constants.XML_USER_R_COPY_FULL_COLOR, user.RestrCopyFullColor);
            if (isFaxBoardInstalled)
            {
                SetAttribute(item, Constants.XML_USER_R_FAX_TX, user.RestrFaxTX);
            }
            SetAttribute(item, Constants.XML_USER_R_SEND, user.RestrSend);
            SetAttribute(item, Constants.XML_USER_R_STORE_IN_BOX, user.RestrStoreInBox);
            SetAttribute(item, Constants.XML_USER_R_STORING_IN_MEMORY, user.RestrStoringInMemory);
            // The device texts the reader maps back ("Off", "Permit 2-sided only", ...); a value
            // with no text is left out and reads back as Off.
            SetAttribute(item, Constants.XML_USER_R_COPY_PRINT_DUPLEX, user.RestrDuplex.ToKnvString());
            SetAttribute(item, Constants.XML_USER_R_COPY_PRINT_ECO, user.RestrEcoPrint.ToKnvString());
            SetAttribute(item, Constants.XML_USER_R_COPY_PRINT_COMBINE, user.RestrCombine.ToKnvString());

            SetAttribute(item, Constants.XML_DEFAULT_APPLICATOIN_NAME, user.DefaultApplication);

            SetAttribute(item, Constants.XML_PWR_USER_PAPER_SETTING, user.PwrUserPaperSetting);
            SetAttribute(item, Constants.XML_PWR_USER_ADDRESS_BOOK, user.PwrUserAddressBook);
            SetAttribute(item, Constants.XML_PWR_USER_JOB_ACC_INFO, user.PwrUserAuthJobAccInfo);
            SetAttribute(item, Constants.XML_PWR_USER_NETWORK_SETTING, user.PwrUserNetworkSetting);
            SetAttribute(item, Constants.XML_PWR_USER_BASIC_SETTING, user.PwrUserBasicSetting);
            SetAttribute(item, Constants.XML_PWR_USER_ADVANCED_SETTING, user.PwrUserAdvancedSetting);

            return item;
        }

        private XmlElement CreateSimpleLoginItem(XmlDocument document, SimpleLoginValue login)
        {
            XmlElement item = document.CreateElement(Constants.XML_ITEM);
            item.SetAttribute(Constants.XML_TYPE, Constants.XML_SIMPLELOGIN);

            // Number, icon, authentication mode and password-login flag are parsed by the reader
            // without a default, so they are always written.
            SetAttribute(item, Constants.XML_SIMPLELOGIN_NUMBER, login.Id.ToString(CultureInfo.InvariantCulture));
            SetAttribute(item, Constants.XML_SIMPLELOGIN_ICON, login.IconId.ToString(CultureInfo.InvariantCulture));
            SetAttribute(item, Constants.XML_SIMPLELOGIN_NAME, login.Name);
            SetAttribute(item, Constants.XML_SIMPLELOGIN_AUTHENTICATIONMODE, login.AuthenticationMode.ToString());
            SetAttribute(item, Constants.XML_SIMPLELOGIN_LOGINUSERNAME, login.LoginUserName);
            SetAttribute(item, Constants.XML_SIMPLELOGIN_LOGINPASSWORD, GetPlainPassword(login.LoginPassword, login.Name));
            SetAttribute(item, Constants.XML_SIMPLELOGIN_PASSWORDLOGIN, login.PasswordLogin);

            return item;
        }

        private static void SetAttribute(XmlElement item, string name, string value)
        {
            if (value == null)
            {
                return;
            }

            item.SetAttribute(name, value);
        }

        private static void SetAttribute(XmlElement item, string name, bool value)
        {
            // Written as "True"/"False", which the reader's bool.Parse accepts.
            item.SetAttribute(name, value.ToString());
        }

        /// <summary>
        /// A missing password gives null (the attribute is left out). A password that cannot be
        /// unprotected is logged and left out too.
        /// </summary>
        private string GetPlainPassword(string protectedPassword, string owner)
        {
            if (string.IsNullOrEmpty(protectedPassword))
            {
                return null;
            }

            try
            {
                return decryptor.Unprotect(protectedPassword);
            }
            catch (ProtectionException ex)
            {
                log.LogError("Password of {0} cannot be unprotected. Reason: {1}", owner, ex.Message);
                return null;
            }
        }
    }
}
