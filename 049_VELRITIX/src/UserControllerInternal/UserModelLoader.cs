/*
 * Builds UserModel objects for device models from an XML catalogue and from value lists queried on
 * the device itself. GetModel is the entry point: it caches one UserModel per model name and, on a
 * miss, calls GetUserModel. GetUserModel finds the model's element, reads its attributes and walks
 * its fields-list children. Each child's name attribute is mapped to a UserModel property through
 * GetFieldDescription or ExtractChildNodeValueList. It then asks the device controller for seven
 * value lists and copies them without entries containing STUB. The catalogue in _data is loaded on
 * first need by ModelExists or GetUserModel, or earlier through LoadDocument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Utility;
using VELRITIX.AccessDevice.UserController.ModelHandling;

namespace UserControllerInternal
{
    internal class UserModelLoader : UserModelLoaderBase
    {
        #region Constants

        /// <summary>
        /// These attributes are read from the model element. When present, max-users and
        /// max-simple-logins must be integer strings, and the DeleteDefaultAdmin attribute must be
        /// a string Boolean.Parse accepts.
        /// </summary>
        private const string MaxUsersAttrName = "max-users";
        private const string DeleteDefaultAdmin = "delete-defaul-admin";
        private const string IdAttrName = "id";
        private const string NameAttrName = "name";
        /// <summary>
        /// XPath template in which {0} is replaced by the raw model name. Any element named model
        /// anywhere in the document with a matching name attribute qualifies, and SelectSingleNode
        /// takes the first one in document order.
        /// </summary>
        private const string FieldsListXPath = "//model[@name='{0}']";
        private const string FieldsListElement = "fields-list";
        private const string SecurityList = "security-list";
        private const string SecurityDescElement = "security-desc";
        /// <summary>
        /// GetFieldDescription reads these attributes from each field element: len as an integer,
        /// and chars and jckchars as plain strings.
        /// </summary>
        private const string LengthAttrName = "len";
        private const string CharsAttrName = "chars";
        private const string JckCharsAttrName = "jckchars";
        /// <summary>
        /// These are values of the name attribute on fields-list children. GetUserModel's switch
        /// matches them by exact, case-sensitive string comparison, so a value differing only in
        /// case is ignored.
        /// </summary>
        private const string UserNameElement = "user-name";
        private const string UserLoginElement = "user-login";
        private const string UserPasswordElement = "user-password";
        private const string UserEmailElement = "user-email";
        private const string UserDomainNameElement = "user-domain-name";
        private const string UserAuthTypeElement = "user-authentication-type";
        private const string UserGroupIdElement = "user-group-id";
        private const string UserAccCodeElement = "user-acc-code";
        private const string UserAccIdElement = "user-acc-id";
        private const string UserAuthorityElement = "user-authority";
        private const string UserNameKanaElement = "user-name-kana";
        private const string UserLdapElement = "user-is-ldap-enabled";
        private const string UserLanguageElement = "user-language";
        private const string UserKeyboardLanguageSetting = "user-keyboard-language";
        private const string UserDefaultOperationElement = "user-default-operation";
        private const string UserDefaultLanguageSetting = "user-default-language-setting";
        private const string UserDefaultSystemUserSetting = "user-default-system-user-setting";
        private const string UserSendDefaultOperationElement = "user-send-default-operation";
        private const string UserDefaultAddessBookElement = "user-default-addressbook-type";
        private const string UserSupportPersonalizationForNetworkUserOnly = "user-support-personalization-networkuser-only";
        private const string UserExternalAddressBookElement = "user-external-addressbook";
        private const string UserDefaultApplicationElement = "user-default-application";
        private const string UserFavApplDefaultOperationElement = "user-fav-appl-default-operation";
        private const string UserIdCardInformation = "user-id-card-information";
        /// <summary>
        /// Except for duplex, combine and eco-print, restriction entries are presence flags, and so
        /// are all power-user entries. Their element only has to exist, and the matching UserModel
        /// property is set to true without reading any attribute.
        /// </summary>
        private const string RestrictionPrintBlackAndWhiteElement = "user-restriction-print-black-and-white";
        private const string RestrictionPrintFullColorElement = "user-restriction-print-full-color";
        private const string RestrictionCopyBlackAndWhiteElement = "user-restriction-copy-black-and-white";
        private const string RestrictionCopySingleColorElement = "user-restriction-copy-single-color";
        private const string RestrictionCopyFullColorElement = "user-restriction-copy-full-color";
        private const string RestrictionDuplexElement = "user-restriction-duplex";
        private const string RestrictionCombineElement = "user-restriction-combine";
        private const string RestrictionEcoPrintElement = "user-restriction-eco-print";
        private const string RestrictionFaxTxElement = "user-restriction-fax-tx";
        private const string RestrictionSendElement = "user-restriction-send";
        private const string RestrictionStoringInBoxElement = "user-restriction-storing-in-box";
        private const string RestrictionStoringInBoxCheckingwithJobBoxElement = "user-restriction-storing-in-box-with-job-box";
        private const string RestrictionStoringInMemoryElement = "user-restriction-storing-in-memory";
        private const string MaxSimpleLoginsAttrName = "max-simple-logins";
        private const string SimpleLoginNameElement = "simple-login-name";
        private const string SimpleLoginUserNameElement = "simple-login-user-name";
        private const string SimpleLoginPasswordElement = "simple-login-password";
        private const string SimpleLoginIconSet2Element = "simple-login-iconset2-support";
        private const string PowerUserPaperSettingElement = "power-user-paper-setting";
        private const string PowerUserAddressBookkElement = "power-user-address-book";
        private const string PowerUserAuthJobAccDocBoxElement = "power-user-auth-jobacc-docbox";
        private const string PowerUserNetworkSettingElement = "power-user-network-setting";
        private const string PowerUserBasicSettingkElement = "power-user-basic-setting";
        private const string PowerUserAdvanceSetting = "power-user-advance-setting";
        private const string PowerUserDefaultUserNameElement = "power-user-default-user-name";
        private const string UserLoginUserName = "cloud-user-name";
        private const string UserLoginUserNameChecking = "cloud-user-name-checking";
        private const string UserOauth2UserName = "o-auth2-username";
        private const string UserOauth2Password = "o-auth2-password";
        #endregion

        #region Attributes

        /// <summary>
        /// Cache of built models keyed by model name, using the default case-sensitive string
        /// comparer. It also stores null for names not found in the catalogue, so those names are
        /// not searched again.
        /// </summary>
        private Dictionary<string, UserModel> _userModelList;

        #endregion

        #region Constructors

        public UserModelLoader()
        {
            // The cache lives as long as this loader, so models built here are never rebuilt by
            // the same instance.
            _userModelList = new Dictionary<string, UserModel>();
            // Path.Combine picks the platform's separator. The path is relative, giving
            // Conf\UserModelGroup.xml on Windows.
            _filePath = Path.Combine("Conf", "UserModelGroup.xml");
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the catalogue now instead of on first use.
        /// </summary>
        public void LoadDocument() => DataInitialize(this);

        /// <summary>
        /// Returns true when the catalogue holds a model element whose name attribute equals
        /// modelName. Unlike GetModel, it builds nothing, contacts no device and leaves the cache
        /// untouched.
        /// </summary>
        public bool ModelExists(string modelName)
        {
            // This null check lets the first call of either lookup run DataInitialize when
            // LoadDocument was not called beforehand.
            if (_data == null)
            {
                DataInitialize(this);
            }
            
            XmlNode securityListNode = _data.SelectSingleNode(string.Format(FieldsListXPath, modelName));
            if (securityListNode != null)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Builds a model at most once per name and afterwards returns the cached instance, so
        /// every caller of this loader shares, and can change, the same UserModel object. For a
        /// name missing from the catalogue, the null result is cached and returned. A null
        /// modelName makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public UserModel GetModel(string modelName)
        {
            // If GetUserModel throws, for example on a malformed number, nothing is stored, and
            // the next call for that name tries the build again.
            if (!_userModelList.ContainsKey(modelName))
                _userModelList[modelName] = GetUserModel(modelName);

            return _userModelList[modelName];
        }

        /// <summary>
        /// Returns null when no catalogue element matches, or otherwise a model filled from the
        /// catalogue and then from the device. The device is contacted only after a match, so an
        /// unknown name never reaches DeviceController.GetController.
        /// </summary>
        private UserModel GetUserModel(string modelName)
        {
            UserModel userModel = null;

            if (_data == null)
            {
                DataInitialize(this);
            }
            
            XmlNode fieldsListNode = _data.SelectSingleNode(string.Format(FieldsListXPath, modelName));
            if (fieldsListNode != null)
            {
                userModel = new UserModel();
                userModel.ModelName = modelName;
                
                // The model attributes and the fields-list child are both read from two levels
                // above the matched element. The catalogue must therefore nest the matched element
                // that deep under the element that carries id, max-users and fields-list.
                XmlNode modelNode = fieldsListNode.ParentNode.ParentNode;
                // ModelType takes the id attribute and stays null when the attribute is absent.
                XmlAttribute typeAttr = modelNode.Attributes[IdAttrName];
                if (typeAttr != null)
                    userModel.ModelType = typeAttr.Value;
                
                // A missing max-users attribute leaves MaxUsers at 0, which IsUsersSupported
                // reports as no user support. A non-numeric value such as "ten" makes
                // Convert.ToInt32 throw FormatException.
                XmlAttribute maxUserAttr = modelNode.Attributes[MaxUsersAttrName];
                if (maxUserAttr != null)
                    userModel.MaxUsers = Convert.ToInt32(maxUserAttr.Value);
                
                // Boolean.Parse accepts True or False in any case, with surrounding spaces
                // allowed. Any other text, for example "yes", throws FormatException.
                XmlAttribute deleteDefaultAdminAttr = modelNode.Attributes[DeleteDefaultAdmin];
                if (deleteDefaultAdminAttr != null)
                    userModel.IsDeleteDefaultAdmin = Boolean.Parse(deleteDefaultAdminAttr.Value);
                
                // Follows the same rule as max-users: when the attribute is absent the value is 0,
                // which IsSimpleLoginsSupported treats as unsupported.
                XmlAttribute maxSimpleLoginsAttr = modelNode.Attributes[MaxSimpleLoginsAttrName];
                if (maxSimpleLoginsAttr != null)
                    userModel.MaxSipleLogins = Convert.ToInt32(maxSimpleLoginsAttr.Value);

                // Children are visited in document order. A child with no name attribute, or with
                // a name the switch does not list, is skipped, and a later child with a repeated
                // name overwrites the earlier one. If the model element has no fields-list child,
                // SelectSingleNode returns null and the loop throws NullReferenceException.
                foreach (XmlNode element in modelNode.SelectSingleNode(FieldsListElement).ChildNodes)
                {
                    XmlAttribute nameAttr = element.Attributes[NameAttrName];
                    
                    if (nameAttr != null)
                    {
                        switch (nameAttr.Value)
                        {
                            case UserNameElement:
                                // GetFieldDescription never returns null, so merely listing a
                                // field element makes the matching IsXxxSupported check on
                                // UserModel return true.
                                userModel.UserName = GetFieldDescription(element);
                                break;
                            case UserLoginElement:
                                userModel.UserLogin = GetFieldDescription(element);
                                break;
                            case UserPasswordElement:
                                userModel.UserPassword = GetFieldDescription(element);
                                break;
                            case UserEmailElement:
                                userModel.UserEmail = GetFieldDescription(element);
                                break;
                            case UserDomainNameElement:
                                userModel.UserDomainName = GetFieldDescription(element);
                                break;
                            case UserAuthTypeElement:
                                userModel.UserAuthType = GetFieldDescription(element);
                                break;
                            case UserGroupIdElement:
                                userModel.UserGroupId = GetFieldDescription(element);
                                break;
                            case UserAccCodeElement:
                                userModel.UserAccountCode = GetFieldDescription(element);
                                break;
                            case UserAccIdElement:
                                userModel.UserAccountId = GetFieldDescription(element);
                                break;
                            case UserAuthorityElement:
                                userModel.UserAuthority = GetFieldDescription(element);
                                break;
                            case UserNameKanaElement:
                                userModel.UserNameKana = GetFieldDescription(element);
                                break;
                            case UserLanguageElement:
                                userModel.UserLanguage = GetFieldDescription(element);
                                break;
                            // The keyboard language entry keeps both the field limits and the list
                            // of allowed values read from the element's children.
                            case UserKeyboardLanguageSetting:
                                userModel.UserKeyboardLanguageSetting = GetFieldDescription(element);
                                userModel.AllKeyboardLanguages = ExtractChildNodeValueList(element);
                                break;
                            case UserDefaultOperationElement:
                                userModel.UserDefaultOperation = GetFieldDescription(element);
                                break;
                            case UserSendDefaultOperationElement:
                                userModel.UserSendDefaultOperation = GetFieldDescription(element);
                                break;
                            case UserDefaultAddessBookElement:
                                userModel.UserDefaultAddressBook = GetFieldDescription(element);
                                break;
                            case UserExternalAddressBookElement:
                                // These cases only ever set true, so a flag is false exactly when
                                // no element of that name is present.
                                userModel.SupportExternalAddressBook = true;
                                break;
                            case UserSupportPersonalizationForNetworkUserOnly:
                                userModel.SupportPersonalizationForNetworkUserOnly = true;
                                break;
                            case UserFavApplDefaultOperationElement:
                                userModel.UserFavApplDefaultOperation = GetFieldDescription(element);
                                break;
                            case UserDefaultApplicationElement:
                                userModel.UserDefaultApplication = GetFieldDescription(element);
                                break;
                            case UserIdCardInformation:
                                userModel.UserIdCardInformation = GetFieldDescription(element);
                                break;
                            case UserDefaultLanguageSetting:
                                userModel.UserDefaultLanguageSetting = GetFieldDescription(element);
                                break;
                            case UserDefaultSystemUserSetting:
                                userModel.UserDefaultSystemUserSetting = GetFieldDescription(element);
                                break;
                            case UserLoginUserName:
                                userModel.CloudUserName = GetFieldDescription(element);
                                break;
                            case UserLoginUserNameChecking:
                                userModel.CloudUserNameChecking = GetFieldDescription(element);
                                break;
                            // IsOAuth2Supported needs both this entry and the OAuth2 password
                            // entry, and either one alone gives false.
                            case UserOauth2UserName:
                                userModel.OAuth2UserName = GetFieldDescription(element);
                                break;
                            case UserOauth2Password:
                                userModel.OAuth2Password = GetFieldDescription(element);
                                break;
                            case RestrictionPrintBlackAndWhiteElement:
                                userModel.SupportPrintBlackAndWhite = true;
                                break;
                            case RestrictionPrintFullColorElement:
                                userModel.SupportPrintFullColor = true;
                                break;
                            case RestrictionCopyBlackAndWhiteElement:
                                userModel.SupportCopyBlackAndWhite = true;
                                break;
                            case RestrictionCopySingleColorElement:
                                userModel.SupportCopySingleColor = true;
                                break;
                            case RestrictionCopyFullColorElement:
                                userModel.SupportCopyFullColor = true;
                                break;
                            case RestrictionDuplexElement:
                                // Duplex, combine and eco-print are handled like value fields, not
                                // flags. The limits go into a FieldDescription and the children's
                                // val attributes into the matching All list, which stays null when
                                // the element is absent.
                                userModel.SupportDuplex = GetFieldDescription(element);
                                userModel.AllSupportDuplex = ExtractChildNodeValueList(element);
                                break;
                            case RestrictionCombineElement:
                                userModel.SupportCombine = GetFieldDescription(element);
                                userModel.AllSupportCombine = ExtractChildNodeValueList(element);
                                break;
                            case RestrictionEcoPrintElement:
                                userModel.SupportEcoPrint = GetFieldDescription(element);
                                userModel.AllSupportEcoPrint = ExtractChildNodeValueList(element);
                                break;
                            case RestrictionFaxTxElement:
                                userModel.SupportFaxTx = true;
                                break;
                            case RestrictionSendElement:
                                userModel.SupportSend = true;
                                break;
                            case RestrictionStoringInBoxElement:
                                userModel.SupportStoreInBox = true;
                                break;
                            case RestrictionStoringInBoxCheckingwithJobBoxElement:
                                userModel.SupportStoringInBoxCheckingwithJobBox = true;
                                break;
                            case RestrictionStoringInMemoryElement:
                                userModel.SupportStoringInMemory = true;
                                break;
                            case PowerUserPaperSettingElement:
                                userModel.SupportPowerUserPaperSetting = true;
                                break;
                            case PowerUserAddressBookkElement:
                                userModel.SupportPowerUserAddressBook = true;
                                break;
                            case PowerUserAuthJobAccDocBoxElement:
                                userModel.SupportPowerUserAuthJobAccDocBox = true;
                                break;
                            case PowerUserNetworkSettingElement:
                                userModel.SupportPowerUserNetworkSetting = true;
                                break;
                            case PowerUserBasicSettingkElement:
                                userModel.SupportPowerUserBasicSetting = true;
                                break;
                            case PowerUserAdvanceSetting:
                                userModel.SupportPowerUserAdvanceSetting = true;
                                break;
                            case PowerUserDefaultUserNameElement:
                                userModel.IsPowerUserDefaultUserName = true;
                                break;
                            case SimpleLoginNameElement:
                                // The three simple-login descriptions are filled independently of
                                // max-simple-logins. A model can have them while
                                // IsSimpleLoginsSupported still reports false because the count is
                                // 0.
                                userModel.SimpleLoginName = GetFieldDescription(element);
                                break;
                            case SimpleLoginUserNameElement:
                                userModel.SimpleLoginUserName = GetFieldDescription(element);
                                break;
                            case SimpleLoginPasswordElement:
                                userModel.SimpleLoginPassword = GetFieldDescription(element);
                                break;
                            case SimpleLoginIconSet2Element:
                                userModel.SupportSimpleLoginIconSet2 = true;
                                break;
                        }
                    }
                }

                // The controller is obtained only for models found in the catalogue. All seven
                // lists below come from its GetProperty, and each result is cast to RequestResult.
                IDeviceController deviceController = DeviceController.GetController(modelName);

                // Each list is created before the query, so it is empty rather than null when the
                // device returns a null or empty vector. Entries containing STUB anywhere, matched
                // case-sensitively, are dropped: a vector of English, STUB_1 and French yields
                // English and French.
                userModel.AllLanguages = new List<string>();
                RequestResult allLanguages = (RequestResult)deviceController.GetProperty(2104167);
                if (allLanguages.VectorValue != null && allLanguages.VectorValue.Count > 0)
                {
                    foreach (string lang in allLanguages.VectorValue)
                    {
                        if (!lang.Contains("STUB"))
                        {
                            userModel.AllLanguages.Add(lang);
                        }
                    }
                }

                // Follows the same query-and-filter steps as the language list, using a different
                // property id and target list.
                userModel.AllDefaultLanguageSetting = new List<string>();
                RequestResult allDefaultLanguageSetting = (RequestResult)deviceController.GetProperty(2157476);
                if (allDefaultLanguageSetting.VectorValue != null && allDefaultLanguageSetting.VectorValue.Count > 0)
                {
                    foreach (string lang in allDefaultLanguageSetting.VectorValue)
                    {
                        if (!lang.Contains("STUB"))
                        {
                            userModel.AllDefaultLanguageSetting.Add(lang);
                        }
                    }
                }

                userModel.AllOperations = new List<string>();
                RequestResult allOperations = (RequestResult)deviceController.GetProperty(2104262);
                if (allOperations.VectorValue != null && allOperations.VectorValue.Count > 0)
                {
                    foreach (string oper in allOperations.VectorValue)
                    {
                        if (!oper.Contains("STUB"))
                        {
                            userModel.AllOperations.Add(oper);
                        }
                    }
                }

                userModel.AllDefaultSystemUserSetting = new List<string>();
                RequestResult allDefaultSystemUserSetting = (RequestResult)deviceController.GetProperty(2157477);
                if (allDefaultSystemUserSetting.VectorValue != null && allDefaultSystemUserSetting.VectorValue.Count > 0)
                {
                    foreach (string user in allDefaultSystemUserSetting.VectorValue)
                    {
                        if (!user.Contains("STUB"))
                        {
                            userModel.AllDefaultSystemUserSetting.Add(user);
                        }
                    }
                }

                // The order of the device's vector is kept, because filtering only removes entries
                // and never reorders or removes duplicates.
                userModel.AllAddressBookTypes = new List<string>();
                RequestResult allAddressBookTypes = (RequestResult)deviceController.GetProperty(2127952);
                if (allAddressBookTypes.VectorValue != null && allAddressBookTypes.VectorValue.Count > 0)
                {
                    foreach (string addrType in allAddressBookTypes.VectorValue)
                    {
                        if (!addrType.Contains("STUB"))
                        {
                            userModel.AllAddressBookTypes.Add(addrType);
                        }
                    }
                }

                userModel.AllSendOperations = new List<string>();
                RequestResult allSendOperations = (RequestResult)deviceController.GetProperty(2104390);
                if (allSendOperations.VectorValue != null && allSendOperations.VectorValue.Count > 0)
                {
                    foreach (string sendOper in allSendOperations.VectorValue)
                    {
                        if (!sendOper.Contains("STUB"))
                        {
                            userModel.AllSendOperations.Add(sendOper);
                        }
                    }
                }

                userModel.AllFavApplOperations = new List<string>();
                RequestResult allFavApplOperations = (RequestResult)deviceController.GetProperty(2104431);
                if (allFavApplOperations.VectorValue != null && allFavApplOperations.VectorValue.Count > 0)
                {
                    foreach (string favApplOper in allFavApplOperations.VectorValue)
                    {
                        if (!favApplOper.Contains("STUB"))
                        {
                            userModel.AllFavApplOperations.Add(favApplOper);
                        }
                    }
                }
            }

            // userModel is still null here when the XPath matched nothing, and GetModel caches
            // that null.
            return userModel;
        }

        /// <summary>
        /// Collects the val attribute of every child node in document order, giving an empty list
        /// for an element with no children. Each child must carry val, because reading Value on a
        /// missing attribute throws NullReferenceException.
        /// </summary>
        private List<string> ExtractChildNodeValueList(XmlNode element)
        {
            List<string> returnList = new List<string>();
            if (element.HasChildNodes)
            {
                foreach (XmlNode item in element.ChildNodes)
                {
                    returnList.Add(item.Attributes["val"].Value);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Builds a field's limits from its attributes. Each missing attribute leaves the matching
        /// FieldDescription property at whatever its constructor set. For len="32" chars="UPN" the
        /// result has Length 32 and CharacterSet UPN, which IsLoginUserNameUpnFormatSupported
        /// recognises when this is the simple-login user-name field.
        /// </summary>
        private static FieldDescription GetFieldDescription(XmlNode element)
        {
            FieldDescription result = new FieldDescription();

            XmlAttribute alphaLengthAttr = element.Attributes[LengthAttrName];
            XmlAttribute charsetAttr = element.Attributes[CharsAttrName];
            XmlAttribute jckCharsetAttr = element.Attributes[JckCharsAttrName];
            
            // len must be an integer string. A value such as "abc" makes Convert.ToInt32 throw
            // FormatException, which aborts the whole model build so nothing is cached.
            if (alphaLengthAttr != null)
                result.Length = Convert.ToInt32(alphaLengthAttr.Value);
            if (charsetAttr != null)
                result.CharacterSet = charsetAttr.Value;
            if (jckCharsetAttr != null)
                result.JapChKorCharacterSet = jckCharsetAttr.Value;
            
            return result;
        }
        #endregion
    }
}
