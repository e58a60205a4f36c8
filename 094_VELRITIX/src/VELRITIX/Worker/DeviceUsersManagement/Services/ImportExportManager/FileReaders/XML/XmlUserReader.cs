/*
 * Turns a device user list held as XML into a SubmitModel, and builds such XML back from a model.
 * Read turns the XDocument into text and streams it through ReadFromXml, which skips nodes until
 * it meets one of three known root element names, then parses according to that root. The two
 * older roots carry each user field as a child element with a value attribute. The SimpleLogins
 * root puts every field on Item attributes and also carries simple login entries. Users, their
 * accounts and simple logins collect in an ImportFromXmlResult, and Read copies its non-empty
 * parts into the model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    /// <summary>
    /// Gets Xml from XDocument
    /// </summary>
    internal class XmlUserReader : BaseUserXmlReaderWriter
    {
        /// <summary>
        /// Resolved from the IoC container only when log is first read, so creating a reader does
        /// not need the logger to be available yet.
        /// </summary>
        private readonly Lazy<ILogger<XmlUserReader>> lazyLogger = IoC.Instance().GetLazy<ILogger<XmlUserReader>>();

        private ILogger<XmlUserReader> log
        {
            get { return lazyLogger.Value; }
        }

        private readonly EncryptionDesHelper encryptor = new EncryptionDesHelper(false);

        /// <summary>
        /// Read Xml data to model
        /// </summary>
        public override bool Read(XDocument document, SubmitModel model)
        {

            ImportFromXmlResult result;
            //read file to document structure
            using (XmlReader reader = XmlReader.Create(new StringReader(document.ToString()))) //OBROVIK 3609139 Could not load DeviceUserList with administrator right and non-administrator right and document with DOCTYPE
            {
                // The document is turned back into text and re-read as a forward-only stream
                // because ReadFromXml works node by node on an XmlReader; the reader is disposed
                // before the result is used.
                result = ReadFromXml(reader);
            }

            // ReadFromXml gives null when the XML is malformed or no known root name appears, and
            // the model is then left untouched.
            if (result == null)
            {
                return false;
            }

            // Each part of the model is only replaced when the file yielded entries for it, so a
            // file with users but no simple logins keeps any existing SubmitSimpleLoginKeyModel;
            // true means at least one part was filled.
            bool hasValue = false;

            if (result.Logins != null && result.Logins.Any())
            {
                hasValue = true;
                model.SubmitSimpleLoginKeyModel = new SubmitSimpleLoginKeyModel()
                {
                    AddValues = result.Logins,
                };
            }

            var deviceUsers = result.GetUsers();
            if (deviceUsers != null && deviceUsers.Any())
            {
                hasValue = true;
                model.SubmitUserModel = new SubmitUserModel()
                {
                    NewUsers = deviceUsers,
                };
            }

            return hasValue;
        }

        /// <summary>
        /// Write Xml from data
        /// </summary>
        public override System.Collections.Generic.KeyValuePair<string, XDocument> Write(SubmitModel model, string modelName, bool isFaxBoardInstalled)
        {
            // XmlUserWriter builds an XmlDocument from the user and simple login parts; its
            // OuterXml is parsed again to hand back an XDocument, keyed by the FileName from the
            // base class.
            XmlUserWriter writer = new XmlUserWriter(modelName);
            XDocument document = XDocument.Parse(writer.CreateDocument(model.SubmitUserModel, model.SubmitSimpleLoginKeyModel, isFaxBoardInstalled).OuterXml);
            return new KeyValuePair<string, XDocument>(FileName, document);
        }

        /// <summary>
        /// Walks every node once, keeping the user and account being built across nodes; returns
        /// null on XmlException or when no known root was found, otherwise the filled result even
        /// if it holds no users. Exceptions other than XmlException, such as those from int.Parse
        /// in the SimpleLogins branch, pass out of this method.
        /// </summary>
        public ImportFromXmlResult ReadFromXml(XmlReader reader)
        {
            log.LogDebug("MultiSet: UserListCopier: Read from file starts");
            // The result starts empty; its Accounts and Logins lists are appended to directly
            // below.
            ImportFromXmlResult result = new ImportFromXmlResult();

            // hasStarted and readVersion are set once, by the first node whose local name is a
            // known root, and that root name selects the branch for every later node.
            bool hasStarted = false;
            UserValueFull user = null;
            AccountValue account = null;

            string readVersion = "";

            try
            {
                while (reader.Read())
                {
                    // Every node before the root, such as the XML declaration or comments, is
                    // skipped; the root node itself is skipped after being recorded, so attributes
                    // on the root are not read.
                    if (!hasStarted)
                    {
                        // Kontrola výchozího elementu               
                        if (reader.LocalName == "DeviceUserList" || reader.LocalName == "DeviceUserList_v5_2" || reader.LocalName == "DeviceUserList_v5_2_SimpleLogins")
                        {
                            readVersion = reader.LocalName;
                            hasStarted = true;
                        }
                        continue;
                    }

                    // Both older roots are parsed the same way: a UserValue start opens a user,
                    // child elements set its fields through their value attribute, and the
                    // UserValue end tag stores it. End tags of child elements land in the same
                    // cases, but GetAttribute returns null on an end node, so they fall through
                    // the null checks.
                    if (readVersion == "DeviceUserList" || readVersion == "DeviceUserList_v5_2")
                    {
                        //Node type control
                        switch (reader.LocalName)
                        {
                            // User
                            case "UserValue":

                                // Start element
                                if (reader.IsStartElement())
                                {
                                    // Starting a new UserValue replaces any user still open, so a
                                    // self-closing UserValue, which has no end node, never adds a
                                    // user.
                                    user = new UserValueFull();
                                    account = new AccountValue();
                                    continue;
                                }

                                //closing and adding of submitModel - EndElementhis
                                if (user == null || account == null)
                                {
                                    continue;
                                }

                                // Only an end tag reaches here. An account is recorded only when
                                // it has a code or a name; without an ID the code is built from
                                // the name, so a UserAccountCode value of Sales alone gives the
                                // code aSales.
                                if (!string.IsNullOrEmpty(account.Code) || !string.IsNullOrEmpty(account.Name))
                                {

                                    if (string.IsNullOrEmpty(account.Code))
                                    {
                                        account.Code = "a" + account.Name;
                                    }

                                    // Accounts are deduplicated by exact, case-sensitive code, so
                                    // the first account seen with a given code keeps its name,
                                    // later ones with that code are dropped, and their users still
                                    // point at the code.
                                    bool exists = false;
                                    foreach (AccountValue acc in result.Accounts)
                                    {
                                        if (acc.Code.Equals(account.Code))
                                        {
                                            exists = true;
                                            break;
                                        }
                                    }

                                    if (!exists)
                                    {
                                        result.Accounts.Add(account);
                                    }
                                }

                                // This replaces the name taken from UserAccountCode: the user ends
                                // up holding the account code, for example aSales, or the
                                // UserAccountID value when one was given.
                                user.UserAccountCode = account.Code;

                                //AccountCode empty - set default to "others"
                                if (String.IsNullOrEmpty(user.UserAccountCode))
                                {
                                    user.UserAccountCode = "Other";
                                }
                                // Both holders are cleared after storing, so field elements
                                // outside any UserValue hit the null checks in the cases below and
                                // are ignored.
                                account = null;

                                result.AddUser2(user);
                                user = null;
                                continue;

                            case "UserAccountCode":

                                // Control if user still exists
                                if (user == null || account == null)
                                {
                                    continue;
                                }

                                // Get attribute value
                                string valueUserAccountCode = reader.GetAttribute("value");

                                if (valueUserAccountCode == null)
                                {
                                    continue;
                                }

                                // The value becomes the account name; the user code set here is
                                // provisional and is replaced at the UserValue end tag.
                                account.Name = valueUserAccountCode;
                                user.UserAccountCode = valueUserAccountCode;
                                continue;

                            case "UserAccountID":

                                // Control if user still exists
                                if (user == null || account == null)
                                {
                                    continue;
                                }

                                // Get attribute value
                                string valueUserAccountID = reader.GetAttribute("value");

                                if (valueUserAccountID == null)
                                {
                                    continue;
                                }

                                // An ID becomes the account code and takes priority over a
                                // name-derived code at the end tag.
                                account.Code = valueUserAccountID;
                                continue;

                            case "UserEmail":
                            case "UserLogin":
                            case "UserName":
                            case "UserNameKana":
                            case "UserPassword":
                            case "UserDomainName":
                            case "UserAuthType":
                            case "UserGroupID":
                            case "DeviceUserList":
                                // Control if user still exists
                                if (user == null)
                                {
                                    continue;
                                }
                                // Prepare
                                string name = reader.LocalName;
                                // Get attribute value
                                string value = reader.GetAttribute("value");

                                if (value == null)
                                {
                                    continue;
                                }
                                // A non-empty password goes through EncryptionDesHelper.AddSalt
                                // and an empty one stays empty; a ProtectionException is logged
                                // with the user's login, if that element came earlier, and leaves
                                // the password empty.
                                if (name == "UserPassword")
                                {
                                    try
                                    {
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            value = EncryptionDesHelper.AddSalt(value);
                                        }
                                    }
                                    catch (ProtectionException ex)
                                    {
                                        log.LogError("User {0} password cannot be protected. Reason: {1}", user.UserLogin, ex.Message);
                                        value = string.Empty;
                                    }
                                }
                                if (name == "UserGroupID")
                                {
                                    // A non-numeric group ID is ignored; the continue keeps this
                                    // value from reaching the string setter below, because
                                    // UserGroupId is an int.
                                    if (int.TryParse(value, out int groupId)) user.UserGroupId = groupId;
                                    continue;
                                }
                                // Sets the string property whose name matches the element's local
                                // name, so every case label in this group must match a string
                                // property on UserValueFull exactly, including case.
                                // "DeviceUserList" reaches this line too, so a missing or
                                // non-string property fails here, and only XmlException is caught.
                                user.GetType().GetProperty(name).SetValue(user, value, null);
                                continue;

                            case "UserAuthority":

                                // Control if user still exists
                                if (user == null)
                                {
                                    continue;
                                }

                                // Get attribute value
                                string valueUserAuthority = reader.GetAttribute("value");

                                int authority;
                                // A missing or non-numeric authority leaves UserAuthority
                                // unchanged.
                                if (valueUserAuthority == null || !int.TryParse(valueUserAuthority, out authority))
                                {
                                    continue;
                                }

                                user.UserAuthority = authority;
                                continue;
                        }
                    }
                    else if (readVersion == "DeviceUserList_v5_2_SimpleLogins")
                    {
                        // In this format each user or simple login is one Item start element with
                        // all fields as attributes, so nothing depends on end tags; Items with any
                        // other Type, and all other nodes, are ignored.
                        if (reader.LocalName == "Item" && reader.IsStartElement())
                        {

                            //Type - User/SimpleLogin
                            string type = reader.GetAttribute("Type");

                            if (type == "User")
                            {
                                // Start element
                                user = new UserValueFull();
                                account = new AccountValue();

                                // The raw UserAccountID always becomes the account code, but the
                                // user keeps it as UserAccountId only when it parses as an int: 12
                                // is kept, while abc or a missing attribute gives an empty ID.
                                account.Code = reader.GetAttribute("UserAccountID");
                                int w;
                                if (!String.IsNullOrEmpty(account.Code) && int.TryParse(account.Code, out w))
                                {
                                    user.UserAccountId = account.Code;
                                }
                                else
                                {
                                    user.UserAccountId = "";
                                }
                                //Sometimes there is Code but doesnt have a value and selects an invalid account. Function LoadAccountFromModel then generates new account. That is problem becouse user will not use selected account.
                                if (String.IsNullOrEmpty(user.UserAccountId))
                                {
                                    // Without a numeric ID, the account name and the user's code
                                    // both come from UserAccountCode; with one, the user's code is
                                    // cleared and the account has a code but no name.
                                    account.Name = user.UserAccountCode = GetAttributeValue(reader, "UserAccountCode", String.Empty);
                                }
                                else
                                {
                                    user.UserAccountCode = "";
                                }

                                // User Specific Settings
                                user.UserAuthority = int.Parse(GetAttributeValue(reader, "UserAuthority", "0"));

                                user.UserEmail = GetAttributeValue(reader, "UserEmail", String.Empty);
                                user.UserLogin = GetAttributeValue(reader, "UserLogin", String.Empty);
                                user.UserName = GetAttributeValue(reader, "UserName", String.Empty);
                                user.UserDomainName = GetAttributeValue(reader, "UserDomainName", String.Empty);
                                user.UserAuthType = GetAttributeValue(reader, "UserAuthType", String.Empty);
                                // GetAttributeValue gives 0 only when an attribute is absent; a
                                // present but empty or non-numeric value, here or for
                                // UserAuthority and IsLDAPEnabled, makes int.Parse throw a
                                // FormatException that this method does not catch.
                                user.UserGroupId = int.Parse(GetAttributeValue(reader, "UserGroupID", "0"));
                                user.IsLDAPEnabled = int.Parse(GetAttributeValue(reader, "IsLDAPEnabled", "0"));

                                user.UserNameKana = GetAttributeValue(reader, "UserNameKana", String.Empty);

                                // Passwords are read without a default because UnprotectPassword
                                // already turns a missing attribute into an empty string.
                                user.UserPassword = UnprotectPassword(reader.GetAttribute("UserPassword"));

                                // These attribute names are the file's own spellings and do not
                                // always match the property names, as with OAuth2Username,
                                // UserDefaultSendOperation and UserDefaultAdressBookType, so
                                // renaming a property must leave these strings unchanged.
                                user.OAuth2UserName = GetAttributeValue(reader, "OAuth2Username", String.Empty);
                                user.OAuth2Password = UnprotectPassword(reader.GetAttribute("OAuth2Password"));

                                user.UserLanguage = GetAttributeValue(reader, "UserLanguage", String.Empty);
                                user.UserKeyboardLanguage = GetAttributeValue(reader, "UserKeyboardLanguage", String.Empty);
                                user.UserDefaultOperation = GetAttributeValue(reader, "UserDefaultOperation", String.Empty);
                                user.UserSendDefaultOperation = GetAttributeValue(reader, "UserDefaultSendOperation", String.Empty);

                                user.UserIdCardInformation = GetAttributeValue(reader, "UserIdCardInformation", String.Empty);

                                user.UserDefaultAddressBook = GetAttributeValue(reader, "UserDefaultAdressBookType", String.Empty);
                                user.RestrPrintBlackAndWhite = reader.GetOptionalBoolAtribute("UserRPrintBlackAndWhite", true);
                                user.RestrPrintFullColor = reader.GetOptionalBoolAtribute("UserRPrintFullColor", true);
                                user.RestrCopyBlackAndWhite = reader.GetOptionalBoolAtribute("UserRCopyBlackAndWhite", true);
                                user.RestrCopySingleColor = reader.GetOptionalBoolAtribute("UserRCopySingleColor", true);
                                user.RestrCopyFullColor = reader.GetOptionalBoolAtribute("UserRCopyFullColor", true);
                                user.RestrFaxTX = reader.GetOptionalBoolAtribute("UserRFaxTX", true);
                                user.RestrSend = reader.GetOptionalBoolAtribute("UserRSend", true);
                                user.RestrStoreInBox = reader.GetOptionalBoolAtribute("UserRStoringInBox", true);
                                user.RestrStoringInMemory = reader.GetOptionalBoolAtribute("UserRStoringInMemory", true);
                                // The duplex, eco print and combine restrictions are kept as
                                // strings, empty when absent, unlike the boolean restriction flags
                                // around them.
                                user.RestrDuplex = GetAttributeValue(reader, "UserRCopyPrintDuplex", String.Empty);
                                user.RestrEcoPrint = GetAttributeValue(reader, "UserRCopyPrintEco", String.Empty);
                                user.RestrCombine = GetAttributeValue(reader, "UserRCopyPrintCombine", String.Empty);

                                user.UserDefaultApplication = GetAttributeValue(reader, "UserDefaultApplicationName", String.Empty);

                                user.RestrPowerUserPaperSetting = reader.GetOptionalBoolAtribute("PowerUserPaperSetting", true);
                                user.RestrPowerUserAddressBook = reader.GetOptionalBoolAtribute("PowerUserAddressBook", true);
                                user.RestrPowerUserAuthJobAccDocBox = reader.GetOptionalBoolAtribute("PowerUserAuthJobAccDocBox", true);
                                user.RestrPowerUserNetworkSetting = reader.GetOptionalBoolAtribute("PowerUserNetworkSetting", true);
                                user.RestrPowerUserBasicSetting = reader.GetOptionalBoolAtribute("PowerUserBasicSetting", true);
                                user.RestrPowerUserAdvanceSetting = reader.GetOptionalBoolAtribute("PowerUserAdvanceSetting", true);

                                // Accounts are recorded and deduplicated as in the older format,
                                // but here the user's UserAccountCode is not replaced by the
                                // account code and gets no Other fallback, so it may stay empty.
                                if (!string.IsNullOrEmpty(account.Code) || !string.IsNullOrEmpty(account.Name))
                                {

                                    if (string.IsNullOrEmpty(account.Code))
                                    {
                                        account.Code = "a" + account.Name;
                                    }

                                    bool exists = false;
                                    foreach (AccountValue acc in result.Accounts)
                                    {
                                        if (acc.Code.Equals(account.Code))
                                        {
                                            exists = true;
                                            break;
                                        }
                                    }

                                    if (!exists)
                                    {
                                        result.Accounts.Add(account);
                                    }
                                }

                                // Each Item is complete on its own, so the user is stored at once
                                // and both holders are cleared.
                                account = null;

                                result.AddUser2(user);
                                user = null;
                            }
                            //SimpleLogin submit
                            else if (type == "SimpleLogin")
                            {
                                SimpleLoginValue submitLogin = new SimpleLoginValue();
                                // Every SimpleLogin attribute except the two names is parsed
                                // without a default, so a missing number, mode or flag throws an
                                // exception that this method does not catch. Enum.Parse matches
                                // AuthenticationType member names case-sensitively and also
                                // accepts a numeric string.
                                submitLogin.Id = int.Parse(reader.GetAttribute("SimpleLoginNumber"));
                                submitLogin.IconId = int.Parse(reader.GetAttribute("SimpleLoginIcon"));
                                submitLogin.Name = reader.GetAttribute("SimpleLoginName");
                                submitLogin.AuthenticationMode = (AuthenticationType)Enum.Parse(typeof(AuthenticationType), reader.GetAttribute("SimpleLoginAuthenticationMode"));
                                submitLogin.LoginUserName = reader.GetAttribute("SimpleLoginLoginUserName");
                                submitLogin.LoginPassword = UnprotectPassword(reader.GetAttribute("SimpleLoginLoginPassword"));
                                submitLogin.PasswordLogin = Boolean.Parse(reader.GetAttribute("SimpleLoginPasswordLogin"));
                                result.Logins.Add(submitLogin);
                            }
                        }
                    }
                }
            }
            catch (XmlException e)
            {
                // Malformed XML anywhere, even after users were read, discards everything parsed
                // so far.
                log.LogError("ReadFromXml error {0}", e);
                return null;
            }

            // A document whose nodes never include a known root gives null even though it parsed
            // without error.
            if (hasStarted)
            {
                log.LogDebug("ReadFromXml OK");
                return result;
            }

            log.LogError("ReadFromXml star was not found");
            return null;
        }



        /// <summary>
        /// Method returns value of attribute. If value is null or does not exist it returns defaultValue.
        /// </summary>
        /// <param name="reader">Xml file</param>
        /// <param name="attributeName">Attribute name</param>
        /// <param name="defaultValue">Default value</param>
        /// <returns></returns>
        private string GetAttributeValue(XmlReader reader, string attributeName, string defaultValue)
        {
            // Only an absent attribute gets the default; a present empty attribute returns an
            // empty string, so UserAuthority="" yields "" rather than "0".
            string value = reader.GetAttribute(attributeName);
            if (value == null)
            {
                value = defaultValue;
            }
            return value;
        }



        /// <summary>
        /// Unprotect password
        /// </summary>
        /// <param name="protectedPassword"></param>
        /// <returns></returns>
        private string UnprotectPassword(string protectedPassword)
        {
            // The result is never null: a missing or empty input, or a ProtectionException from
            // AddSalt, gives String.Empty, and the failure is logged without naming the user it
            // belongs to.
            string password = String.Empty;
            try
            {
                if (!String.IsNullOrEmpty(protectedPassword))
                {
                    password = EncryptionDesHelper.AddSalt(protectedPassword);
                }
            }
            catch (ProtectionException ex)
            {
                log.LogError("UnprotectPassword password cannot be protected. Reason: {0}", ex.Message);
                password = String.Empty;
            }

            return password;
        }
    }
}
