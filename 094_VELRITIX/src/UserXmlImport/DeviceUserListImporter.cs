/*
 * Reads a device user list from XML into user, account and simple-login records and places them on
 * a submit model, and can also build an XML document from a submit model. ImportFromDocument turns
 * the XDocument back into text and streams it through ReadUsers with an XmlReader. It then copies
 * the non-empty login and user collections into the SubmitModel. ReadUsers reads the document
 * once: it skips nodes until one of three recognised root names appears, and that name decides
 * whether each user is built from child elements with value attributes or from one flat Item
 * element. Accounts taken from users are kept unique by code in the shared result, and passwords
 * pass through AddSalt, where a failure leaves an empty password instead of stopping the read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using AuthenticationSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace UserXmlImport
{
    /// <summary>
    /// Implements the ImporterBase import and build operations for the device user list XML format.
    /// </summary>
    internal class DeviceUserListImporter : ImporterBase
    {
        /// <summary>
        /// Resolved from the IoC container only when Value is first read, so creating the importer
        /// does not need the logger to be available yet.
        /// </summary>
        private readonly Lazy<ILogger<DeviceUserListImporter>> _logger = IoC.Instance().GetLazy<ILogger<DeviceUserListImporter>>();

        private readonly EncryptionDesHelper _encryptionDesHelper = new EncryptionDesHelper(false);

        /// <summary>
        /// Returns false both when ReadUsers gives null (malformed XML or no recognised root) and
        /// when parsing succeeds but yields no logins and no users; only the parts that carry data
        /// are assigned to submitModel, and the other parts are left as they were.
        /// </summary>
        public override bool ImportFromDocument(XDocument document, SubmitModel submitModel)
        {
            ImportFromXmlResult result;
            // The reader is disposed once ReadUsers returns, which is fine because the result is
            // fully built by then and holds no reference to the reader.
            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(document.ToString())))
            {
                result = this.ReadUsers(reader);
            }

            if (result == null)
            {
                return false;
            }

            bool hasData = false;
            
            if (result.Logins != null && result.Logins.Any())
            {
                hasData = true;
                // The login list from the result is handed over directly as the values to add.
                submitModel.SubmitSimpleLoginKeyModel = new SubmitSimpleLoginKeyModel() { AddValues = result.Logins };
            }

            // GetUsers may return null as well as an empty sequence, so both are treated as no
            // user data.
            var users = result.GetUsers();
            if (users != null && users.Any())
            {
                hasData = true;
                submitModel.SubmitUserModel = new SubmitUserModel() { NewUsers = users };
            }

            return hasData;
        }

        private ILogger<DeviceUserListImporter> Logger => _logger.Value;

        /// <summary>
        /// XmlUserWriter builds an XmlDocument from the user and simple-login submit models; its
        /// OuterXml is parsed again into an XDocument and paired with the base class FileName as
        /// the key.
        /// </summary>
        public override KeyValuePair<string, XDocument> BuildDocument(SubmitModel submitModel, string username, bool enable)
        {
            var device = new XmlUserWriter(username);
            var xmlDirect = device.CreateDocument(submitModel.SubmitUserModel, submitModel.SubmitSimpleLoginKeyModel, enable);
            var document = XDocument.Parse(xmlDirect.OuterXml);
            return new KeyValuePair<string, XDocument>(FileName, document);
        }

        /// <summary>
        /// Uses start and actualStart to remember which root was found, and current and account to
        /// hold the user being assembled across several reader nodes in the older formats.
        /// </summary>
        public ImportFromXmlResult ReadUsers(XmlReader xmlReader)
        {
            Logger.LogDebug("MultiSet: UserListCopier: Read from file starts");
            var result = new ImportFromXmlResult();

            bool start = false;
            string actualStart = "";
            UserValueFull current = null;
            AccountValue account = null;

            try
            {
                while (xmlReader.Read())
                {
                    if (!start)
                    {
                        // Every node is tested by LocalName until one matches, so any nodes before
                        // the root are ignored; once matched, actualStart stays fixed for the rest
                        // of the read.
                        if (xmlReader.LocalName == "DeviceUserList" || xmlReader.LocalName == "DeviceUserList_v5_2" || xmlReader.LocalName == "DeviceUserList_v5_2_SimpleLogins")
                        {
                            //Start
                            actualStart = xmlReader.LocalName;
                            start = true;
                        }
                    }
                    else
                    {
                        // In the two older formats each user is a UserValue element whose children
                        // each carry a value attribute, and the user is saved only when the
                        // UserValue end tag is reached.
                        if (actualStart == "DeviceUserList" || actualStart == "DeviceUserList_v5_2")
                        {
                            switch (xmlReader.LocalName)
                            {
                                case "UserValue":
                                    // IsStartElement returns false on the end tag, which sends
                                    // control to the branch that saves the user built from the
                                    // preceding children.
                                    if (xmlReader.IsStartElement())
                                    {
                                        current = new UserValueFull();
                                        account = new AccountValue();
                                    }
                                    else if (current != null && account != null)
                                    {
                                        //vlozit novy ucet, pokud je
                                        if (!string.IsNullOrEmpty(account.Code) || !string.IsNullOrEmpty((account.Name)))
                                        {
                                            // Example: a UserAccountCode value of Sales with no
                                            // UserAccountID gives the account code aSales.
                                            if (string.IsNullOrEmpty(account.Code))
                                            {
                                                account.Code = "a" + account.Name;
                                            }

                                            //tady je potreba zjistit, jestli tam ten ucet uz je, pokud ne - ulozit
                                            bool isIn = false;
                                            // A linear scan with case-sensitive Equals; the first
                                            // account with a given code is kept, and later users
                                            // with the same code still get that code but add no
                                            // new account.
                                            foreach (var item in result.Accounts)
                                            {
                                                if (item.Code.Equals(account.Code))
                                                {
                                                    isIn = true;
                                                    break;
                                                }
                                            }

                                            if (!isIn)
                                            {
                                                result.Accounts.Add(account);
                                            }
                                        }

                                        // Overwrites the name set from UserAccountCode, so the
                                        // user ends up with the ID or the a-prefixed name; with
                                        // neither present the code falls back to Other.
                                        current.UserAccountCode = account.Code;
                                        if (string.IsNullOrEmpty(current.UserAccountCode))
                                        {
                                            current.UserAccountCode = "Other";
                                        }

                                        account = null;
                                        result.AddUser2(current);
                                        current = null;
                                    }

                                    break;

                                case "UserAccountCode":
                                    {
                                        // The element names are matched on end tags too; those
                                        // tags carry no attributes, so GetAttribute returns null
                                        // and continue moves on to the next node.
                                        if (current == null || account == null) continue;
                                        string element = xmlReader.LocalName;
                                        string att = xmlReader.GetAttribute("value");
                                        if (att == null) continue;

                                        account.Name = att;
                                        current.UserAccountCode = att;

                                        break;
                                    }

                                case "UserAccountID":
                                    {
                                        if (current == null || account == null) continue;
                                        string element = xmlReader.LocalName;
                                        string att = xmlReader.GetAttribute("value");
                                        if (att == null) continue;

                                        // An explicit UserAccountID becomes the account code and
                                        // prevents the a-prefixed code from being built.
                                        account.Code = att;

                                        break;
                                    }

                                //user value attributes
                                case "UserEmail":
                                case "UserLogin":
                                case "DeviceUserList":
                                case "UserDomainName":
                                case "UserAuthType":
                                case "UserNameKana":
                                case "UserPassword":
                                case "UserGroupID":
                                case "UserName":
                                    {
                                        // Each listed element name must be the name of a string
                                        // property on UserValueFull, because the value is set by
                                        // reflection under that name; UserGroupID is handled
                                        // separately below.
                                        if (current == null) continue;
                                        string element = xmlReader.LocalName;
                                        string att = xmlReader.GetAttribute("value");
                                        if (att == null) continue;

                                        // An empty password stays empty; on ProtectionException
                                        // the error is logged with the login, which is known only
                                        // if a UserLogin element came earlier in the same
                                        // UserValue, and the stored password becomes empty.
                                        if (element == "UserPassword")
                                        {
                                            try
                                            {
                                                if (!string.IsNullOrEmpty(att))
                                                {
                                                    att = EncryptionDesHelper.AddSalt(att);
                                                }
                                            }
                                            catch (ProtectionException exception)
                                            {
                                                _logger.Value.LogError("User {0} password cannot be protected. Reason: {1}", current.UserLogin, exception.Message);
                                                att = string.Empty;
                                            }
                                        }

                                        if (element == "UserGroupID")
                                        {
                                            // A non-numeric group ID is ignored and the previous
                                            // value stays; break skips the reflection assignment.
                                            if (int.TryParse(att, out int groupId)) current.UserGroupId = groupId;
                                            break;
                                        }

                                        current.GetType().GetProperty(element).SetValue(current, att, null);
                                        break;
                                    }

                                case "UserAuthority":
                                    {
                                        if (current == null) continue;
                                        string att = xmlReader.GetAttribute("value");
                                        // A missing or non-numeric authority leaves UserAuthority
                                        // unchanged.
                                        if (att == null || !int.TryParse(att, out int authority)) continue;
                                        current.UserAuthority = authority;
                                        break;
                                    }
                            }
                            
                        }

                        // In this format every record is a single Item start element whose Type
                        // attribute picks a user or a simple login, and every field is an
                        // attribute, so each record is saved at once without waiting for an end
                        // tag.
                        if (actualStart == "DeviceUserList_v5_2_SimpleLogins")
                        {
                            if (xmlReader.LocalName == "Item" && xmlReader.IsStartElement())
                            {
                                string type = xmlReader.GetAttribute("Type");
                                if (type == "User")
                                {
                                    //nacitani jednoho Usera
                                    current = new UserValueFull();                                    
                                    account = new AccountValue();

                                    //v tomhle listu vyextrahovano reseni s UserAccount
                                    account.Code = xmlReader.GetAttribute("UserAccountID");
                                    // Example: UserAccountID of 12 gives UserAccountId 12 and an
                                    // empty UserAccountCode; a value of X1 gives an empty
                                    // UserAccountId, but account.Code keeps X1 and the name is
                                    // read from UserAccountCode.
                                    if (!string.IsNullOrEmpty(account.Code) && int.TryParse(account.Code, out _))
                                    {
                                        current.UserAccountId = account.Code;
                                    }
                                    else
                                    {
                                        current.UserAccountId = "";
                                    }

                                    if (string.IsNullOrEmpty(current.UserAccountId))
                                    {
                                        // One assignment sets both the account name and the user's
                                        // account code.
                                        account.Name = current.UserAccountCode = GetAttributeValue(xmlReader, "UserAccountCode", string.Empty);
                                    }
                                    else
                                    {
                                        current.UserAccountCode = "";
                                    }

                                    // The default 0 only applies when the attribute is missing; a
                                    // present non-numeric value makes int.Parse throw
                                    // FormatException, which the XmlException handler below does
                                    // not catch.
                                    current.UserAuthority = int.Parse(GetAttributeValue(xmlReader, "UserAuthority", "0"));
                                    current.UserEmail = GetAttributeValue(xmlReader, "UserEmail", string.Empty);
                                    current.UserLogin = GetAttributeValue(xmlReader, "UserLogin", string.Empty);
                                    current.UserName = GetAttributeValue(xmlReader, "UserName", string.Empty);
                                    current.UserDomainName = GetAttributeValue(xmlReader, "UserDomainName", string.Empty);
                                    current.UserAuthType = GetAttributeValue(xmlReader, "UserAuthType", string.Empty);
                                    current.UserGroupId = int.Parse(GetAttributeValue(xmlReader, "UserGroupID", "0"));
                                    current.IsLDAPEnabled = int.Parse(GetAttributeValue(xmlReader, "IsLDAPEnabled", "0"));
                                    current.UserNameKana = GetAttributeValue(xmlReader, "UserNameKana", string.Empty);
                                    // A missing password attribute comes back as an empty string
                                    // from UnprotectPassword.
                                    current.UserPassword = UnprotectPassword(xmlReader.GetAttribute("UserPassword"));
                                    current.OAuth2UserName = GetAttributeValue(xmlReader, "OAuth2Username", string.Empty);
                                    current.OAuth2Password = UnprotectPassword(xmlReader.GetAttribute("OAuth2Password"));
                                    current.UserLanguage = GetAttributeValue(xmlReader, "UserLanguage", string.Empty);
                                    current.UserKeyboardLanguage = GetAttributeValue(xmlReader, "UserKeyboardLanguage", string.Empty);
                                    current.UserDefaultOperation = GetAttributeValue(xmlReader, "UserDefaultOperation", string.Empty);
                                    // Attribute names do not always match property names, as here
                                    // and for the address book and OAuth2 user name, so the
                                    // attribute strings have to stay exactly as written to read
                                    // existing files.
                                    current.UserSendDefaultOperation = GetAttributeValue(xmlReader, "UserDefaultSendOperation", string.Empty);
                                    current.UserIdCardInformation = GetAttributeValue(xmlReader, "UserIdCardInformation", string.Empty);
                                    current.UserDefaultAddressBook = GetAttributeValue(xmlReader, "UserDefaultAdressBookType", string.Empty);
                                    // True is passed as the third argument for every restriction
                                    // and power-user flag read through ReadBoolAttribute.
                                    current.RestrPrintBlackAndWhite = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRPrintBlackAndWhite", true);
                                    current.RestrPrintFullColor = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRPrintFullColor", true);
                                    current.RestrCopyBlackAndWhite = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRCopyBlackAndWhite", true);
                                    current.RestrCopySingleColor = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRCopySingleColor", true);
                                    current.RestrCopyFullColor = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRCopyFullColor", true);
                                    current.RestrFaxTX = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRFaxTX", true);
                                    current.RestrSend = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRSend", true);
                                    current.RestrStoreInBox = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRStoringInBox", true);
                                    current.RestrStoringInMemory = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "UserRStoringInMemory", true);
                                    // Duplex, eco print and combine restrictions are kept as raw
                                    // strings, with empty meaning absent, not parsed as booleans.
                                    current.RestrDuplex = GetAttributeValue(xmlReader, "UserRCopyPrintDuplex", string.Empty);
                                    current.RestrEcoPrint = GetAttributeValue(xmlReader, "UserRCopyPrintEco", string.Empty);
                                    current.RestrCombine = GetAttributeValue(xmlReader, "UserRCopyPrintCombine", string.Empty);
                                    current.UserDefaultApplication = GetAttributeValue(xmlReader, "UserDefaultApplicationName", string.Empty);

                                    current.RestrPowerUserPaperSetting = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "PowerUserPaperSetting", true);
                                    current.RestrPowerUserAddressBook = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "PowerUserAddressBook", true);
                                    current.RestrPowerUserAuthJobAccDocBox = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "PowerUserAuthJobAccDocBox", true);
                                    current.RestrPowerUserNetworkSetting = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "PowerUserNetworkSetting", true);
                                    current.RestrPowerUserBasicSetting = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "PowerUserBasicSetting", true);
                                    current.RestrPowerUserAdvanceSetting = XmlReaderExtensions.ReadBoolAttribute(xmlReader, "PowerUserAdvanceSetting", true);

                                    //nasce reseni pokud jsou odlisne ucty
                                    if (!string.IsNullOrEmpty(account.Code) || !string.IsNullOrEmpty((account.Name)))
                                    {
                                        if (string.IsNullOrEmpty(account.Code))
                                        {
                                            account.Code = "a" + account.Name;
                                        }

                                        //tady je potreba zjistit, jestli tam ten ucet uz je, pokud ne - ulozit
                                        bool isIn = false;
                                        foreach (var item in result.Accounts)
                                        {
                                            if (item.Code.Equals(account.Code))
                                            {
                                                isIn = true;
                                                break;
                                            }
                                        }

                                        if (!isIn)
                                        {
                                            result.Accounts.Add(account);
                                        }
                                    }

                                    // The user is added as soon as its Item is read, and the
                                    // working references are cleared for the next record.
                                    account = null;
                                    result.AddUser2(current);
                                    current = null;
                                }
                                else if (type == "SimpleLogin")
                                {
                                    // Every simple-login attribute except the name and login user
                                    // name is required: int.Parse, Enum.Parse and bool.Parse throw
                                    // on a null argument, and those exceptions leave this method.
                                    var simpleLogin = new SimpleLoginValue();
                                    simpleLogin.Id = int.Parse(xmlReader.GetAttribute("SimpleLoginNumber"));
                                    simpleLogin.IconId = int.Parse(xmlReader.GetAttribute("SimpleLoginIcon"));
                                    simpleLogin.Name = xmlReader.GetAttribute("SimpleLoginName");
                                    // Enum.Parse is case-sensitive here and accepts either a
                                    // member name of AuthenticationType or a numeric string.
                                    simpleLogin.AuthenticationMode = (AuthenticationType)Enum.Parse(typeof(AuthenticationType), xmlReader.GetAttribute("SimpleLoginAuthenticationMode"));
                                    simpleLogin.LoginUserName = xmlReader.GetAttribute("SimpleLoginLoginUserName");
                                    simpleLogin.LoginPassword = UnprotectPassword(xmlReader.GetAttribute("SimpleLoginLoginPassword"));
                                    simpleLogin.PasswordLogin = bool.Parse(xmlReader.GetAttribute("SimpleLoginPasswordLogin"));

                                    // Logins are added in document order with no duplicate check
                                    // on Id.
                                    result.Logins.Add(simpleLogin);
                                }
                            }
                        }
                    }
                }
            }
            catch (XmlException exception)
            {
                // Only malformed XML is caught here; the partly built result is discarded and null
                // is returned.
                _logger.Value.LogError("ReadFromXml error {0}", exception);
                return null;
            }

            // If no recognised root was found, for example because the root has another name, the
            // read also fails with null, which ImportFromDocument reports as false.
            if (start)
            {
                _logger.Value.LogDebug("ReadFromXml OK");
                return result;
            }

            _logger.Value.LogError("ReadFromXml star was not found");
            return null;
        }

        /// <summary>
        /// Only a missing attribute gets the default; an attribute that is present but empty comes
        /// back as an empty string.
        /// </summary>
        private string GetAttributeValue(XmlReader xmlReader, string attribute, string defaultValue)
        {
            string att = xmlReader.GetAttribute(attribute);
            if (att == null)
            {
                att = defaultValue;
            }

            return att;
        }

        /// <summary>
        /// Returns an empty string for null or empty input and otherwise the AddSalt result; a
        /// ProtectionException is logged without naming the user, and an empty string is returned
        /// so that one failing password does not stop the import.
        /// </summary>
        private string UnprotectPassword(string password)
        {
            string passwordForBD = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(password))
                {
                    passwordForBD = EncryptionDesHelper.AddSalt(password);
                }
            }
            catch (ProtectionException exception)
            {
                _logger.Value.LogError("UnprotectPassword password cannot be protected. Reason: {0}", exception.Message);
                passwordForBD = string.Empty;
            }

            return passwordForBD;
        }
    }
}
