/*
 * Reads Conf/UserModelGroup.xml and builds, for each device model name, a UserModel describing
 * which user fields and restrictions that model supports, caching each result. A model is found by
 * a model element whose name attribute matches. That element's grandparent carries the group
 * attributes and a fields-list whose children, keyed by their name attribute, fill
 * FieldDescription properties, value lists or presence flags. Lists of languages, operations and
 * address book types are then read from the device controller for that model. Init from
 * BaseHandler must run first, or CheckModel and model loading throw HandlerNotInitedException.
 */
#region

using System.Xml;
using VELRITIX.AccessDevice.DeviceController;
using IDeviceController = VELRITIX.AccessDevice.DeviceController.IDeviceController;
using RequestResult = VELRITIX.AccessDevice.DeviceController.RequestResult;

#endregion

namespace VELRITIX.AccessDevice.UserController.ModelHandling
{
    internal class UserModelGroupHandler : BaseHandler
    {
        #region Xml Element Names

        /// <summary>
        /// Attribute of the group element, parsed with Convert.ToInt32. A non-numeric value throws
        /// FormatException and one beyond the int range throws OverflowException.
        /// </summary>
        private const String MaxUsersAttribute = "max-users";

        /// <summary>
        /// Attribute names are matched exactly as written here. The value goes through bool.Parse,
        /// which accepts only true or false, ignoring case and surrounding white space, and throws
        /// FormatException otherwise.
        /// </summary>
        private const String DeleteDefaultAdminAttribut = "delete-defaul-admin";

        /// <summary>
        /// The group element's id attribute, copied unchanged into UserModel.ModelType.
        /// </summary>
        private const String ModelTypeAttibute = "id";

        private const String FieldNameAttibute = "name";

        /// <summary>
        /// XPath template in which the // axis searches the whole document, and SelectSingleNode
        /// returns the first match in document order. The name is inserted without escaping, so a
        /// name containing an apostrophe yields a malformed expression and an XPathException.
        /// </summary>
        private const String SearchModelString = "//model[@name='{0}']";

        /// <summary>
        /// Looked up as a direct child of the group element. The loader does not check that it
        /// exists before iterating over it.
        /// </summary>
        private const String FieldListElement = "fields-list";

        private const String SecurityListElement = "security-list";

        private const String SecurityDescNode = "security-desc";

        #endregion

        #region Field description

        /// <summary>
        /// Optional field attributes read by FillFieldDescription; len must hold an integer string.
        /// </summary>
        private const String LengthAttribute = "len";

        private const String CharactersAttibute = "chars";

        /// <summary>
        /// Stored in FieldDescription.JapChKorCharacterSet, separate from the plain chars set.
        /// </summary>
        private const String JCKCharactersAttibute = "jckchars";

        #endregion

        #region Field names

        /// <summary>
        /// Values of the name attribute on fields-list children. The switch in LoadUserModel
        /// compares them case-sensitively, so the names in the XML must match exactly.
        /// </summary>
        private const String UserName = "user-name";

        private const String UserLogin = "user-login";

        private const String UserPassword = "user-password";


        private const String UserEmail = "user-email";

        private const String UserDomainName = "user-domain-name";

        private const String UserAuthType = "user-authentication-type";

        private const String UserGroupId = "user-group-id";

        private const String UserAccountCode = "user-acc-code";

        private const String UserAccountId = "user-acc-id";

        private const String UserAuthority = "user-authority";

        private const String UserNameKana = "user-name-kana";

        private const String IsLDAPEnabled = "user-is-ldap-enabled";

        private const String UserLanguage = "user-language";

        private const String UserKeyboardLanguage = "user-keyboard-language";

        private const String UserDefaultOperation = "user-default-operation";

        private const String UserDefaultLanguageSetting = "user-default-language-setting";

        private const String UserDefaultSystemUserSetting = "user-default-system-user-setting";

        private const String UserSendDefaultOperation = "user-send-default-operation";

        private const String UserDefaultAddressBookType = "user-default-addressbook-type";

        private const String UserExternalAddressBook = "user-external-addressbook";

        private const String UserDefaultApplication = "user-default-application";

        private const String UserFavApplDefaultOperation = "user-fav-appl-default-operation";

        private const String UserIdCardInformation = "user-id-card-information";

        private const String UserRestrictionPrintBlackAndWhite = "user-restriction-print-black-and-white";

        private const String UserRestrictionPrintFullColor = "user-restriction-print-full-color";

        private const String UserRestrictionCopyBlackAndWhit = "user-restriction-copy-black-and-white";

        private const String UserRestrictionCopySingleColor = "user-restriction-copy-single-color";

        private const String UserRestrictionCopyFullColor = "user-restriction-copy-full-color";

        private const String UserRestrictionDuplex = "user-restriction-duplex";

        private const String UserRestrictionCombine = "user-restriction-combine";

        private const String UserRestrictionEcoPrint = "user-restriction-eco-print";

        private const String UserRestrictionFaxTX = "user-restriction-fax-tx";

        private const String UserRestrictionSend = "user-restriction-send";

        private const String UserRestrictionStoreInBox = "user-restriction-storing-in-box";

        private const String UserRestrictionStoreInBoxWithJobBox = "user-restriction-storing-in-box-with-job-box";

        private const String UserRestrictionStoringInMemory = "user-restriction-storing-in-memory";

        /// <summary>
        /// Read from the group element like max-users, not matched against fields-list names.
        /// </summary>
        private const String MaxSimpleLoginsAttribute = "max-simple-logins";

        private const String SimpleLoginName = "simple-login-name";

        private const String SimpleLoginUserName = "simple-login-user-name";

        private const String SimpleLoginPassword = "simple-login-password";

        private const String SimpleLoginIconSet2 = "simple-login-iconset2-support";

        private const String PowerUserPaperSetting = "power-user-paper-setting";

        private const String PowerUserAddressBook = "power-user-address-book";

        private const String PowerUserAuthJobAccDocBox = "power-user-auth-jobacc-docbox";

        private const String PowerUserNetworkSetting = "power-user-network-setting";

        private const String PowerUserBasicSetting = "power-user-basic-setting";

        private const String PowerUserAdvanceSetting = "power-user-advance-setting";

        private const String IsPowerUserDefaultUserName = "power-user-default-user-name";

        #endregion

        //HashMap: storing model name - object pair
        private Dictionary<string, UserModel?> modelDictionary;

        #region Names from CloudUserSet Model elements

        /// <summary>
        /// Handled in the same switch as the other field names and filled as FieldDescriptions.
        /// </summary>
        private const String CloudUserName = "cloud-user-name";

        private const String CloudUserNameChecking = "cloud-user-name-checking";

        #endregion

        #region Names from OAuth2UserSet Model elements

        private const String OAuth2UserName = "o-auth2-username";

        private const String OAuth2Password = "o-auth2-password";

        #endregion

        /// <summary>
        /// Only prepares the empty cache and the file name; callers must still call Init before any
        /// lookup.
        /// </summary>
        public UserModelGroupHandler()
        {
            modelDictionary = new Dictionary<string, UserModel?>();
            HANDLER_FILENAME = Path.Combine("Conf", "UserModelGroup.xml");
        }

        /// <summary>Whether the model file lists the device model (CheckModel).</summary>
        public bool IsDeviceSupported(string modelName) => CheckModel(modelName);

        /// <summary>
        /// True when at least one model element carries this name. It neither consults nor fills
        /// the cache.
        /// </summary>
        public bool CheckModel(string modeName)
        {
            if (document == null) this.ThrowNotInitedException(this);
            return document.SelectSingleNode(string.Format(SearchModelString, modeName)) != null;
        }


        /// <summary>
        /// Every result is cached, null included, so an unlisted model is searched once and then
        /// answered from the dictionary. A found model is built once, and the same UserModel
        /// instance is returned to every later caller.
        /// </summary>
        public UserModel? GetUserModel(string modelName)
        {
            if (!modelDictionary.ContainsKey(modelName))
                modelDictionary[modelName] = LoadUserModel(modelName);

            return modelDictionary[modelName];
        }

        private UserModel? LoadUserModel(string modeName)
        {
            UserModel? userModel = null;
            // Checked again here because GetUserModel reaches this path without going through
            // CheckModel.
            if (document == null) this.ThrowNotInitedException(this);

            XmlNode? searchedNode = document.SelectSingleNode(string.Format(SearchModelString, modeName));
            if (searchedNode != null)
            {
                userModel = new UserModel();
                userModel.ModelName = modeName;
                // The model element's grandparent holds the attributes and the fields-list. Every
                // model listed under the same grandparent therefore gets the same field set and
                // differs only in ModelName and in the lists read from the controller.
                XmlNode modelNode = searchedNode.ParentNode.ParentNode;

                //============MODEL TYPE ATTIBUTE============
                XmlAttribute? modelType = modelNode.Attributes[ModelTypeAttibute];
                // Each group attribute is optional; when one is absent, the matching UserModel
                // property keeps its default.
                if (modelType != null)
                    userModel.ModelType = modelType.Value;

                //============MAX USERS ATTIBUTE============

                XmlAttribute maxUsersAttribute = modelNode.Attributes[MaxUsersAttribute];
                if (maxUsersAttribute != null)
                    userModel.MaxUsers = Convert.ToInt32(maxUsersAttribute.Value);

                //============DELETE DEFAULT ADMIN============

                XmlAttribute deleteDefaultAdmin = modelNode.Attributes[DeleteDefaultAdminAttribut];
                if (deleteDefaultAdmin != null)
                    userModel.IsDeleteDefaultAdmin = bool.Parse(deleteDefaultAdmin.Value);

                //============MAX SIMPLE LOGINS ATTIBUTE============

                XmlAttribute maxSimpleLoginsAttribute = modelNode.Attributes[MaxSimpleLoginsAttribute];
                if (maxSimpleLoginsAttribute != null)
                    userModel.MaxSipleLogins = Convert.ToInt32(maxSimpleLoginsAttribute.Value);

                // If the group element has no fields-list, this is null and the foreach below
                // throws NullReferenceException.
                var fieldListElement = modelNode.SelectSingleNode(FieldListElement);

                //============FIELD LIST============
                foreach (XmlNode child in fieldListElement.ChildNodes)
                {
                    // Nodes without attributes, such as comments, give null here and are skipped,
                    // as are elements that lack a name attribute.
                    XmlAttribute? fieldName = child.Attributes?[FieldNameAttibute];
                    // Unknown names hit default and are ignored, and a name that appears twice
                    // overwrites the earlier value.
                    if (fieldName != null)
                        switch (fieldName.Value)
                        {
                            //------------------FIELDS-------------------
                            case UserName:
                                userModel.UserName = FillFieldDescription(child);
                                break;
                            case UserLogin:
                                userModel.UserLogin = FillFieldDescription(child);
                                break;
                            case UserPassword:
                                userModel.UserPassword = FillFieldDescription(child);
                                break;
                            case UserEmail:
                                userModel.UserEmail = FillFieldDescription(child);
                                break;
                            case UserDomainName:
                                userModel.UserDomainName = FillFieldDescription(child);
                                break;
                            case UserAuthType:
                                userModel.UserAuthType = FillFieldDescription(child);
                                break;
                            case UserGroupId:
                                userModel.UserGroupId = FillFieldDescription(child);
                                break;
                            case UserAccountCode:
                                userModel.UserAccountCode = FillFieldDescription(child);
                                break;
                            case UserAccountId:
                                userModel.UserAccountId = FillFieldDescription(child);
                                break;
                            case UserAuthority:
                                userModel.UserAuthority = FillFieldDescription(child);
                                break;
                            case UserNameKana:
                                userModel.UserNameKana = FillFieldDescription(child);
                                break;
                            case UserLanguage:
                                userModel.UserLanguage = FillFieldDescription(child);
                                break;

                            // The keyboard language entry fills both its description and the list
                            // of values taken from its child elements.
                            case UserKeyboardLanguage:
                                userModel.UserKeyboardLanguageSetting = FillFieldDescription(child);
                                userModel.AllKeyboardLanguages = GetSupportedValues(child);
                                break;

                            case UserDefaultOperation:
                                userModel.UserDefaultOperation = FillFieldDescription(child);
                                break;

                            case UserSendDefaultOperation:
                                userModel.UserSendDefaultOperation = FillFieldDescription(child);
                                break;

                            case UserDefaultAddressBookType:
                                userModel.UserDefaultAddressBook = FillFieldDescription(child);
                                break;

                            // The presence of this entry alone sets the flag; none of its
                            // attributes are read.
                            case UserExternalAddressBook:
                                userModel.SupportExternalAddressBook = true;
                                break;

                            case UserFavApplDefaultOperation:
                                userModel.UserFavApplDefaultOperation = FillFieldDescription(child);
                                break;

                            case UserDefaultApplication:
                                userModel.UserDefaultApplication = FillFieldDescription(child);
                                break;

                            case UserIdCardInformation:
                                userModel.UserIdCardInformation = FillFieldDescription(child);
                                break;

                            case UserDefaultLanguageSetting:
                                userModel.UserDefaultLanguageSetting = FillFieldDescription(child);
                                break;

                            case UserDefaultSystemUserSetting:
                                userModel.UserDefaultSystemUserSetting = FillFieldDescription(child);
                                break;

                            case CloudUserName:
                                userModel.CloudUserName = FillFieldDescription(child);
                                break;

                            case CloudUserNameChecking:
                                userModel.CloudUserNameChecking = FillFieldDescription(child);
                                break;

                            case OAuth2UserName:
                                userModel.OAuth2UserName = FillFieldDescription(child);
                                break;

                            case OAuth2Password:
                                userModel.OAuth2Password = FillFieldDescription(child);
                                break;

                            //--------------USER RESTRICTIONS-------------
                            case UserRestrictionPrintBlackAndWhite:
                                // Restriction and power-user entries are presence flags, except
                                // duplex, combine and eco print, which also carry descriptions and
                                // allowed values.
                                userModel.SupportPrintBlackAndWhite = true;
                                break;

                            case UserRestrictionPrintFullColor:
                                userModel.SupportPrintFullColor = true;
                                break;

                            case UserRestrictionCopyBlackAndWhit:
                                userModel.SupportCopyBlackAndWhite = true;
                                break;

                            case UserRestrictionCopySingleColor:
                                userModel.SupportCopySingleColor = true;
                                break;

                            case UserRestrictionCopyFullColor:
                                userModel.SupportCopyFullColor = true;
                                break;

                            // For example, a duplex entry with len="2" and two children carrying
                            // val attributes sets SupportDuplex.Length to 2 and gives a two-item
                            // AllSupportDuplex.
                            case UserRestrictionDuplex:
                                userModel.SupportDuplex = FillFieldDescription(child);
                                userModel.AllSupportDuplex = GetSupportedValues(child);
                                break;

                            case UserRestrictionCombine:
                                userModel.SupportCombine = FillFieldDescription(child);
                                userModel.AllSupportCombine = GetSupportedValues(child);
                                break;

                            case UserRestrictionEcoPrint:
                                userModel.SupportEcoPrint = FillFieldDescription(child);
                                userModel.AllSupportEcoPrint = GetSupportedValues(child);
                                break;

                            case UserRestrictionFaxTX:
                                userModel.SupportFaxTx = true;
                                break;

                            case UserRestrictionSend:
                                userModel.SupportSend = true;
                                break;

                            case UserRestrictionStoreInBox:
                                userModel.SupportStoreInBox = true;
                                break;

                            case UserRestrictionStoreInBoxWithJobBox:
                                userModel.SupportStoringInBoxCheckingwithJobBox = true;
                                break;

                            case UserRestrictionStoringInMemory:
                                userModel.SupportStoringInMemory = true;
                                break;

                            case PowerUserPaperSetting:
                                userModel.SupportPowerUserPaperSetting = true;
                                break;

                            case PowerUserAddressBook:
                                userModel.SupportPowerUserAddressBook = true;
                                break;

                            case PowerUserAuthJobAccDocBox:
                                userModel.SupportPowerUserAuthJobAccDocBox = true;
                                break;

                            case PowerUserNetworkSetting:
                                userModel.SupportPowerUserNetworkSetting = true;
                                break;

                            case PowerUserBasicSetting:
                                userModel.SupportPowerUserBasicSetting = true;
                                break;

                            case PowerUserAdvanceSetting:
                                userModel.SupportPowerUserAdvanceSetting = true;
                                break;

                            case IsPowerUserDefaultUserName:
                                userModel.IsPowerUserDefaultUserName = true;
                                break;

                            //-------------SIMPLE LOGIN SETTING-----------
                            case SimpleLoginName:
                                // Simple login fields are descriptions, while the icon set entry
                                // below is a flag.
                                userModel.SimpleLoginName = FillFieldDescription(child);
                                break;

                            case SimpleLoginUserName:
                                userModel.SimpleLoginUserName = FillFieldDescription(child);
                                break;

                            case SimpleLoginPassword:
                                userModel.SimpleLoginPassword = FillFieldDescription(child);
                                break;

                            case SimpleLoginIconSet2:
                                userModel.SupportSimpleLoginIconSet2 = true;
                                break;
                            default:
                                break;
                        }
                }

                // Everything from here runs only for a found model and asks the controller for
                // that model name. Each block starts a fresh list, so the property is empty rather
                // than null when the controller returns nothing.
                IDeviceController controller = DeviceController.DeviceController.GetController(modeName);
                //========LANGUAGE================
                userModel.AllLanguages = new List<string>();
                // The result is cast to RequestResult, which throws InvalidCastException if
                // GetProperty returns another type. Entries containing the substring STUB are
                // dropped, so [A, B_STUB, C] yields [A, C].
                var getLanguagesResult = (RequestResult)controller.GetProperty(2104167);
                if (getLanguagesResult.VectorValue != null && getLanguagesResult.VectorValue.Count > 0)
                    foreach (string lang in getLanguagesResult.VectorValue)
                        if (!lang.Contains("STUB"))
                            userModel.AllLanguages.Add(lang);


                //========DEFAULT LANGUAGE =========
                userModel.AllDefaultLanguageSetting = new List<string>();
                // Same pattern as the language list, filling AllDefaultLanguageSetting.
                var getDefaultLanguageSettingResult =
                    (RequestResult)controller.GetProperty(2157476);
                if (getDefaultLanguageSettingResult.VectorValue != null && getDefaultLanguageSettingResult.VectorValue.Count > 0)
                    foreach (string lang in getDefaultLanguageSettingResult.VectorValue)
                        if (!lang.Contains("STUB"))
                            userModel.AllDefaultLanguageSetting.Add(lang);


                //==========DEFAULT OPERATION===========
                userModel.AllOperations = new List<string>();
                // Entries for AllOperations, filtered the same way.
                var getDefaultFunctionResult = (RequestResult)controller.GetProperty(2104262);
                if (getDefaultFunctionResult.VectorValue != null && getDefaultFunctionResult.VectorValue.Count > 0)
                    foreach (string function in getDefaultFunctionResult.VectorValue)
                        if (!function.Contains("STUB"))
                            userModel.AllOperations.Add(function);

                //========DEFAULT SYSTEM USER SETTION=========
                userModel.AllDefaultSystemUserSetting = new List<string>();
                // The same STUB filtering applies, with the results stored in
                // AllDefaultSystemUserSetting.
                var getDefaultSystemUserSetting =
                    (RequestResult)controller.GetProperty(2157477);
                if (getDefaultSystemUserSetting.VectorValue != null && getDefaultSystemUserSetting.VectorValue.Count > 0)
                    foreach (string lang in getDefaultSystemUserSetting.VectorValue)
                        if (!lang.Contains("STUB"))
                            userModel.AllDefaultSystemUserSetting.Add(lang);

                //==========DEFAULT ADDRESS BOOK===========
                userModel.AllAddressBookTypes = new List<string>();
                // Contains is an ordinal, case-sensitive match, so only the exact upper-case STUB
                // is filtered out of the address book types.
                var getAddressBookTypeResult =
                    (RequestResult)controller.GetProperty(2127952);
                if (getAddressBookTypeResult.VectorValue != null && getAddressBookTypeResult.VectorValue.Count > 0)
                    foreach (string addressBook in getAddressBookTypeResult.VectorValue)
                        if (!addressBook.Contains("STUB"))
                            userModel.AllAddressBookTypes.Add(addressBook);

                //==========SEND OPERATION================
                userModel.AllSendOperations = new List<string>();
                // Send operations, filtered and stored like the others.
                var getSendFunctionResult = (RequestResult)controller.GetProperty(2104390);
                if (getSendFunctionResult.VectorValue != null && getSendFunctionResult.VectorValue.Count > 0)
                    foreach (string sendFunction in getSendFunctionResult.VectorValue)
                        if (!sendFunction.Contains("STUB"))
                            userModel.AllSendOperations.Add(sendFunction);

                //==========FAV APPL================
                userModel.AllFavApplOperations = new List<string>();
                // This is the last controller query; a null VectorValue leaves
                // AllFavApplOperations empty.
                var getFavoriteFunctionResult = (RequestResult)controller.GetProperty(2104431);
                if (getFavoriteFunctionResult.VectorValue != null && getFavoriteFunctionResult.VectorValue.Count > 0)
                    foreach (string favoriteFunction in getFavoriteFunctionResult.VectorValue)
                        if (!favoriteFunction.Contains("STUB"))
                            userModel.AllFavApplOperations.Add(favoriteFunction);
            }

            // Null when no model element matched, and GetUserModel caches that null.
            return userModel;
        }

        /// <summary>
        /// Collects the val attribute of each child of a field entry, in document order. An entry
        /// with no children gives an empty list, while a child without val, or a comment child,
        /// throws NullReferenceException.
        /// </summary>
        private List<string>? GetSupportedValues(XmlNode node)
        {
            List<string>? result = new List<string>();
            if (node.HasChildNodes)
                foreach (XmlNode child in node.ChildNodes)
                    result.Add(child.Attributes["val"].Value);

            return result;
        }

        /// <summary>
        /// Always returns a new FieldDescription, and missing attributes leave its properties at
        /// their defaults. For example, len="32" chars="ABC" gives Length 32 and CharacterSet ABC,
        /// with JapChKorCharacterSet left unset.
        /// </summary>
        private static FieldDescription? FillFieldDescription(XmlNode node)
        {
            FieldDescription? result = new FieldDescription();
            XmlAttribute lengthAttribute = node.Attributes[LengthAttribute];
            XmlAttribute charactersAttribute = node.Attributes[CharactersAttibute];
            XmlAttribute jckCharactersAttribute = node.Attributes[JCKCharactersAttibute];
            if (lengthAttribute != null)
                result.Length = Convert.ToInt32(lengthAttribute.Value);

            if (charactersAttribute != null)
                result.CharacterSet = charactersAttribute.Value;

            if (jckCharactersAttribute != null)
                result.JapChKorCharacterSet = jckCharactersAttribute.Value;

            return result;
        }
    }
}
