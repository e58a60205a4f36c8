using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;

namespace AuthSettings
{
    /// <summary>
    /// Manage the Configuration
    /// </summary>
    sealed internal class AuthSettingsProvider : XmlCatalogBase
    {
        #region Private static read-only fields

        /// <summary>
        /// Path for system configuration file path
        /// </summary>
        private static readonly string UserAuthSettingsTicketFilePath = Path.Combine("conf", "AuthSettingsGroup.xml");

        #endregion
        #region XML path

        /// <summary>
        /// Model ID
        /// </summary>
        private const string ModelIdPath = "id";

        /// <summary>
        /// PAC type
        /// </summary>
        private const string ProtocolTypePath = "pacController";

        /// <summary>
        /// Path for check BRAVALIA Version
        /// </summary>
        private const string CheckBRAVALIAVersionPath = "checkBRAVALIAVersion";

        /// <summary>
        /// Path for domain name list size
        /// </summary>
        private const string DomainNameListSizePath = "domain-names-list-size";

        /// <summary>
        /// Query string format
        /// </summary>
        private const string NodeNameQueryFormat = "//model[@name='{0}']";

        /// <summary>
        /// Path for security list
        /// </summary>
        private const string SecurityListPath = "security-list";

        /// <summary>
        /// Path for security description
        /// </summary>
        private const string SecurityDescPath = "security-desc";

        /// <summary>
        /// Path for name attribute
        /// </summary>
        private const string NameAttrPath = "name";

        /// <summary>
        /// Path for length attribute
        /// </summary>
        private const string LenAttrPath = "len";

        /// <summary>
        /// Path for charactor attribute
        /// </summary>
        private const string CharsAttrPath = "chars";

        /// <summary>
        /// Path for domain name
        /// </summary>
        private const string DomainNamePath = "domain-name";

        /// <summary>
        /// Path for server name
        /// </summary>
        private const string ServerNamePath = "server-name";

        /// <summary>
        /// Path for authentication server 1
        /// </summary>
        private const string AuthServer1Path = "auth-server-1";

        /// <summary>
        /// Path for authentication server 2
        /// </summary>
        private const string AuthServer2Path = "auth-server-2";

        /// <summary>
        /// Path for port number
        /// </summary>
        private const string PortNumberPath = "port-number";

        /// <summary>
        /// Path for port number possible
        /// </summary>
        private const string PortNumberPossiblePath = "port-number-possible";

        /// <summary>
        /// Path for enable user login
        /// </summary>
        private const string EnableUserLoginPath = "enable-user-login";

        /// <summary>
        /// Path for local authentication
        /// </summary>
        private const string LocalAuthPath = "local-auth";

        /// <summary>
        /// Path for network authentication
        /// </summary>
        private const string NetworkAuthPath = "network-auth";

        /// <summary>
        /// Path for domain server configuration
        /// </summary>
        private const string DomainServerConfPath = "domain-server-conf";

        /// <summary>
        /// Path for server type list
        /// </summary>
        private const string ServerTypeListPath = "server-types";

        /// <summary>
        /// Path for server type
        /// </summary>
        private const string ServerTypePath = "server-type";

        /// <summary>
        /// Path for permit unknown job
        /// </summary>
        private const string PermitUnknownJobPath = "permit-unknown-job";

        /// <summary>
        /// Path for LDAP name server
        /// </summary>
        private const string LdapNameServerPath = "ldapserver-name";

        /// <summary>
        /// Path for 1st name ordering
        /// </summary>
        private const string NameOrdering1stPath = "name1-name";

        /// <summary>
        /// Path for 2nd name ordering
        /// </summary>
        private const string NameOrdering2ndPath = "name2-name";

        /// <summary>
        /// Path for email
        /// </summary>
        private const string EmailOrderingPath = "email-name";

        /// <summary>
        /// Path for obtain network user property
        /// </summary>
        private const string ObtainNetworkUserPropertyPath = "obtain-network-user-property";

        /// <summary>
        /// Path for ldap port number
        /// </summary>
        private const string LdapPortNumberPath = "ldap-port-number";

        /// <summary>
        /// Path for ldap encryption
        /// </summary>
        private const string LdapEncryptionPath = "ldap-encryption";

        /// <summary>
        /// Path for search timeout
        /// </summary>
        private const string SearchTimeoutPath = "search-timeout";

        /// <summary>
        /// Path for ldap authentication type
        /// </summary>
        private const string LdapAuthenticationTypePath = "ldap-authentication-type";

        /// <summary>
        /// Path for authentication setting for sasl with sign
        /// </summary>
        private const string AuthenticationTypeSaslWithSignPath = "ldap-authentication-type-sasl-with-sign";

        /// <summary>
        /// Path for keyboard login
        /// </summary>
        private const string KeyboardLoginPath = "keyboard-login";

        /// <summary>
        /// Path for password login
        /// </summary>
        private const string PasswordLoginPath = "password-login";

        /// <summary>
        /// Path for PIN login
        /// </summary>
        private const string PinLoginPath = "pin-login";

        /// <summary>
        /// Path for local authorization setting
        /// </summary>
        private const string LocalAuthorizationPath = "local-authorization";

        /// <summary>
        /// Path for guest authorization setting
        /// </summary>
        private const string GuestAuthorizationPath = "guest-authorization";

        /// <summary>
        /// Path for simple login setting
        /// </summary>
        private const string SimpleLoginPath = "simple-login";

        /// <summary>
        /// Path for job batch output setting
        /// </summary>
        private const string JobBatchOutputPath = "job-batch-output";

        /// <summary>
        /// Path for authentication status after printing setting
        /// </summary>
        private const string AuthStatusAfterPrintingPath = "auth-status-printing";

        /// <summary>
        /// Path for authentication status
        /// </summary>
        private const string AuthStatusPath = "auth-status";

        /// <summary>
        /// Path for PIN and number of prints setting
        /// </summary>
        private const string PinCodeAndNumberPrintsPath = "pincode-numprints";

        /// <summary>
        /// Path for register login network user setting
        /// </summary>
        private const string RegisterLoginNetworkUserPath = "register-login-network-user";

        /// <summary>
        /// Path for delete old network user setting
        /// </summary>
        private const string DeleteOldNetworkUserPath = "delete-old-network-user";

        /// <summary>
        /// Path for expiration setting
        /// </summary>
        private const string ExpirationSettingPath = "expiration-setting";

        /// <summary>
        /// Path for network user validity period setting
        /// </summary>
        private const string NetworkUserValidityPeriodPath = "network-user-validity-period";

        /// <summary>
        /// Path for printing in monochrome setting
        /// </summary>
        private const string PrintBlackAndWhitePath = "permit-print-blank-and-white";

        /// <summary>
        /// Path for printing in full color setting
        /// </summary>
        private const string PrintFullColorPath = "permit-print-full-color";

        /// <summary>
        /// Path for copying in monochrome setting
        /// </summary>
        private const string CopyBlackAndWhitePath = "permit-copy-blank-and-white";

        /// <summary>
        /// Path for copying in single color setting
        /// </summary>
        private const string CopySingleColorPath = "permit-copy-single-color";

        /// <summary>
        /// Path for copying in full color setting
        /// </summary>
        private const string CopyFullColorPath = "permit-copy-full-color";

        /// <summary>
        /// Path for sending setting
        /// </summary>
        private const string SendPath = "permit-send";

        /// <summary>
        /// Path for fax sending setting
        /// </summary>
        private const string FaxSendPath = "permit-fax-send";

        /// <summary>
        /// Path for storing in box setting
        /// </summary>
        private const string StoringInBoxPath = "permit-storing-in-box";

        /// <summary>
        /// Path for storing in box checking setting
        /// </summary>
        private const string StoringInBoxCheckingPath = "permit-storing-in-box-checking";

        /// <summary>
        /// Path for storing in box with job box setting
        /// </summary>
        private const string StoringInBoxWithJobBoxPath = "permit-storing-in-box-with-job-box";

        /// <summary>
        /// Path for storing in memory setting
        /// </summary>
        private const string StoringInMemoryPath = "permit-storing-in-memory";

        /// <summary>
        /// Path for print function copy setting
        /// </summary>
        private const string PermitCopyPrintDuplexPath = "permit-copy-print-duplex";

        /// <summary>
        /// Path for print function duplex setting
        /// </summary>
        private const string PermitCopyPrintDuplexTypePath = "duplex-type";

        /// <summary>
        /// Path for print function combine setting
        /// </summary>
        private const string PermitCopyPrintCombinePath = "permit-copy-print-combine";

        /// <summary>
        /// Path for print function combine type setting
        /// </summary>
        private const string PermitCopyPrintCombineTypePath = "combine-type";

        /// <summary>
        /// Path for print function ecoprint setting
        /// </summary>
        private const string PermitCopyPrintEcoPrintPath = "permit-copy-print-ecoprint";

        /// <summary>
        /// Path for print function ecoprint type setting
        /// </summary>
        private const string PermitCopyPrintEcoPrintTypePath = "ecoprint-type";

        /// <summary>
        /// Path for guest printing in monochrome setting
        /// </summary>
        private const string GuestPrintBlackAndWhitePath = "guest-permit-print-blank-and-white";

        /// <summary>
        /// Path for guest printing in full color setting
        /// </summary>
        private const string GuestPrintFullColorPath = "guest-permit-print-full-color";

        /// <summary>
        /// Path for guest copying in monochrome setting
        /// </summary>
        private const string GuestCopyBlackAndWhitePath = "guest-permit-copy-blank-and-white";

        /// <summary>
        /// Path for guest copying in single color setting
        /// </summary>
        private const string GuestCopySingleColorPath = "guest-permit-copy-single-color";

        /// <summary>
        /// Path for guest copying in full color setting
        /// </summary>
        private const string GuestCopyFullColorPath = "guest-permit-copy-full-color";

        /// <summary>
        /// Path for guest sending setting
        /// </summary>
        private const string GuestSendPath = "guest-permit-send";

        /// <summary>
        /// Path for guest fax sending setting
        /// </summary>
        private const string GuestFaxSendPath = "guest-permit-fax-send";

        /// <summary>
        /// Path for guest storing in box setting
        /// </summary>
        private const string GuestStoringInBoxPath = "guest-permit-storing-in-box";

        /// <summary>
        /// Path for guest storing in box checking setting
        /// </summary>
        private const string GuestStoringInBoxCheckingPath = "guest-permit-storing-in-box-checking";

        /// <summary>
        /// Path for guest storing in box with job box setting
        /// </summary>
        private const string GuestStoringInBoxWithJobBoxPath = "guest-permit-storing-in-box-with-job-box";

        /// <summary>
        /// Path for guest storing in memory setting
        /// </summary>
        private const string GuestStoringInMemoryPath = "guest-permit-storing-in-memory";

        /// <summary>
        /// Path for guest print function copy setting
        /// </summary>
        private const string GuestPermitCopyPrintDuplexPath = "guest-permit-copy-print-duplex";

        /// <summary>
        /// Path for guest print function duplex setting
        /// </summary>
        private const string GuestPermitCopyPrintDuplexTypePath = "duplex-type";

        /// <summary>
        /// Path for guest print function combine setting
        /// </summary>
        private const string GuestPermitCopyPrintCombinePath = "guest-permit-copy-print-combine";

        /// <summary>
        /// Path for guest print function combine type setting
        /// </summary>
        private const string GuestPermitCopyPrintCombineTypePath = "combine-type";

        /// <summary>
        /// Path for guest print function ecoprint setting
        /// </summary>
        private const string GuestPermitCopyPrintEcoPrintPath = "guest-permit-copy-print-ecoprint";

        /// <summary>
        /// Path for guest print function ecoprint type setting
        /// </summary>
        private const string GuestPermitCopyPrintEcoPrintTypePath = "ecoprint-type";
        #endregion

        #region Private field

        /// <summary>
        /// Dictionary to save security model with Key is Model Name
        /// </summary>
        private readonly Dictionary<string, SecurityModel> securityModels;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, fill default values for tags List
        /// </summary>
        public AuthSettingsProvider()
        {
            // Model settings are cached per model name for the life of this provider and are never
            // refreshed, so a change to the catalog file after the first lookup of a model is not
            // seen.
            this.securityModels = new Dictionary<string, SecurityModel>();

            // Use the authentication settings file as configuration file
            this.ConfigFilePath = UserAuthSettingsTicketFilePath;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the catalog file now instead of on first use.
        /// </summary>
        public void Init() => Load();

        /// <summary>
        /// Check to see if we have configuration for a model
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <returns>Found or not</returns>
        public bool HasModel(string modelName)
        {
            // Load configuration if it has not been loaded 
            if (this.ConfigData == null)
            {
                // Load data from file
                this.Load();
            }

            // The model name is put straight into the XPath query, so a name that contains an
            // apostrophe breaks the query and XPath raises an exception instead of this method
            // returning false.
            var model = this.ConfigData.SelectSingleNode(string.Format(NodeNameQueryFormat, modelName));
            return model != null;
        }

        /// <summary>
        /// Return the configuration for the specified model in the managed configuration file of the Access Device Framework
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <returns>SecurityModel object</returns>
        public SecurityModel GetModel(string modelName)
        {
            // A model that is missing from the catalog is cached as null, so later calls return
            // null again without searching the file a second time.
            if (!this.securityModels.ContainsKey(modelName))
            {
                // The dictionary is not locked, so concurrent calls for a new model name can read
                // the catalog twice and write the same key at the same time.
                this.securityModels[modelName] = this.getModelFromConfigFile(modelName);
            }

            // Returns null when the catalog has no model with this name; callers have to check for
            // null before they use the result.
            return this.securityModels[modelName];
        }

        /// <summary>
        /// Read configuration for model in configuration file
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <returns>SecurityModel object</returns>
        private SecurityModel getModelFromConfigFile(string modelName)
        {
            // Stays null when no model node matches, and that null becomes the result of the
            // method.
            SecurityModel model = null;

            // Load configuration if it has not been loaded 
            if (this.ConfigData == null)
            {
                // Load data from file
                this.Load();
            }

            // SelectSingleNode returns only the first match, so when a name appears twice in the
            // catalog, only the first entry in document order is used.
            var modelNode = this.ConfigData.SelectSingleNode(string.Format(NodeNameQueryFormat, modelName));

            // Every setting below starts at the default of the SecurityModel type and is changed
            // only when its attribute or element is present in the catalog.
            if (modelNode != null)
            {
                model = new SecurityModel();
                model.ModelName = modelName;
                // The id, type and flag attributes and the security list belong to the element two
                // levels above the model entry, so every model listed under one section shares
                // those settings.
                var sectionNode = modelNode.ParentNode.ParentNode;
                // Model Id
                var modelIdAttr = sectionNode.Attributes[ModelIdPath];
                // An absent id attribute leaves ModelType at its default rather than failing.
                if (modelIdAttr != null)
                {
                    model.ModelType = modelIdAttr.Value;
                }

                // ProtocolType
                var pacControllerAttr = sectionNode.Attributes[ProtocolTypePath];
                if (pacControllerAttr != null)
                {
                    // The attribute must be an integer, or Convert.ToInt32 throws. The cast does
                    // not check the value, so a number that matches no PACControllerType member is
                    // still stored.
                    model.ProtocolType = (PACControllerType)Convert.ToInt32(pacControllerAttr.Value);
                }

                // CheckBRAVALIAVersion
                var checkBRAVALIAVersionAttr = sectionNode.Attributes[CheckBRAVALIAVersionPath];
                if (checkBRAVALIAVersionAttr != null)
                {
                    // Convert.ToBoolean accepts only "True" or "False", in any letter case, and
                    // throws FormatException for values such as "1" or "yes".
                    model.CheckBRAVALIAVersion = Convert.ToBoolean(checkBRAVALIAVersionAttr.Value);
                }

                // DomainNamesListSize
                var domainNamesListSizeAttr = sectionNode.Attributes[DomainNameListSizePath];
                if (domainNamesListSizeAttr != null)
                {
                    // A value that is not an integer makes Convert.ToInt32 throw FormatException,
                    // and a value outside the Int32 range makes it throw OverflowException. Either
                    // exception leaves the lookup unfinished.
                    model.DomainNamesListSize = Convert.ToInt32(domainNamesListSizeAttr.Value);
                }

                var securityListNode = sectionNode.SelectSingleNode(SecurityListPath);
                // An empty or missing security list produces a model that has only the section
                // attributes set, with every Allow flag left false.
                if (securityListNode != null && securityListNode.ChildNodes.Count > 0)
                {
                    // ChildNodes also includes comment and text nodes. Their names match no case
                    // below, so they are skipped without effect.
                    foreach (XmlNode securityDescNode in securityListNode.ChildNodes)
                    {
                        // Only security-desc elements carry field limits; every other child
                        // element name is treated as a capability flag in the else branch.
                        if (securityDescNode.Name.Equals(SecurityDescPath))
                        {
                            XmlAttribute nameAttribute = securityDescNode.Attributes[NameAttrPath];
                            // A security-desc element with no name attribute cannot be linked to a
                            // field, so it is ignored.
                            if (nameAttribute == null)
                                continue;
                            // When two security-desc elements share a name, the one later in the
                            // file replaces the earlier one. Names that match no case are ignored.
                            switch (nameAttribute.Value)
                            {
                                case DomainNamePath:
                                    model.DomainName = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                                case ServerNamePath:
                                    model.ServerName = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                                case AuthServer1Path:
                                    model.AuthServer1 = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                                case AuthServer2Path:
                                    model.AuthServer2 = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                                case LdapNameServerPath:
                                    model.LdapServerName = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                                case NameOrdering1stPath:
                                    model.Name1Name = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                                case NameOrdering2ndPath:
                                    model.Name2Name = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                                case EmailOrderingPath:
                                    model.EmailName = AuthSettingsProvider.getFieldDescription(securityDescNode);
                                    break;
                            }
                        }
                        else
                        {
                            // A flag is switched on simply because its element is present; the
                            // element's content and attributes are not read, so a value such as
                            // "false" in the element still sets the flag to true.
                            switch (securityDescNode.Name)
                            {
                                case EnableUserLoginPath:
                                    model.AllowEnableUserLogin = true;
                                    break;
                                case LocalAuthPath:
                                    model.AllowLocalAuthentication = true;
                                    break;
                                case NetworkAuthPath:
                                    model.AllowNetworkAuthentication = true;
                                    break;
                                case DomainServerConfPath:
                                    model.AllowDomainServerConf = true;
                                    break;
                                case PermitUnknownJobPath:
                                    model.AllowPermitUnknownJob = true;
                                    break;
                                case ObtainNetworkUserPropertyPath:
                                    model.AllowObtainNetworkUserProperty = true;
                                    break;
                                case PortNumberPath:
                                    model.AllowPortNumber = true;
                                    break;
                                case PortNumberPossiblePath:
                                    model.AllowPortNumberPossible = true;
                                    break;
                                case LdapPortNumberPath:
                                    model.AllowLdapPortNumber = true;
                                    break;
                                case LdapEncryptionPath:
                                    model.AllowLdapEncryption = true;
                                    break;
                                case SearchTimeoutPath:
                                    model.AllowSearchTimeout = true;
                                    break;
                                case LdapAuthenticationTypePath:
                                    model.AllowLdapAuthenticationType = true;
                                    break;
                                case AuthenticationTypeSaslWithSignPath:
                                    model.AllowAuthenticationTypeSaslWithSign = true;
                                    break;
                                case KeyboardLoginPath:
                                    model.AllowKeyboardLogin = true;
                                    break;
                                case PinLoginPath:
                                    model.AllowPinLogin = true;
                                    break;
                                case PasswordLoginPath:
                                    model.AllowPasswordLogin = true;
                                    break;
                                case LocalAuthorizationPath:
                                    model.AllowLocalAuthorization = true;
                                    break;
                                case GuestAuthorizationPath:
                                    model.AllowGuestAuthorization = true;
                                    break;
                                case SimpleLoginPath:
                                    model.AllowSimpleLogin = true;
                                    break;
                                case JobBatchOutputPath:
                                    model.AllowUseMyJobBatchOutput = true;
                                    break;
                                case AuthStatusAfterPrintingPath:
                                    model.AllowAuthStatusAfterPrinting = true;
                                    break;
                                case PinCodeAndNumberPrintsPath:
                                    model.AllowUsePinCodeAndNumberPrints = true;
                                    break;
                                case RegisterLoginNetworkUserPath:
                                    model.AllowRegisterLoginNetworkUser = true;
                                    break;
                                case DeleteOldNetworkUserPath:
                                    model.AllowDeleteOldNetworkUser = true;
                                    break;
                                case ExpirationSettingPath:
                                    model.AllowExpirationSetting = true;
                                    break;
                                case NetworkUserValidityPeriodPath:
                                    model.AllowNetworkUserValidityPeriod = true;
                                    break;
                                case PrintBlackAndWhitePath:
                                    model.AllowPermitPrintBlackAndWhite = true;
                                    break;
                                case PrintFullColorPath:
                                    model.AllowPermitPrintFullColor = true;
                                    break;
                                case CopyBlackAndWhitePath:
                                    model.AllowPermitCopyBlackAndWhite = true;
                                    break;
                                case CopySingleColorPath:
                                    model.AllowPermitCopySingleColor = true;
                                    break;
                                case CopyFullColorPath:
                                    model.AllowPermitCopyFullColor = true;
                                    break;
                                case SendPath:
                                    model.AllowPermitSend = true;
                                    break;
                                case FaxSendPath:
                                    model.AllowPermitFaxSend = true;
                                    break;
                                case StoringInBoxPath:
                                    model.AllowPermitStoringInBox = true;
                                    break;
                                case StoringInBoxCheckingPath:
                                    model.AllowPermitStoringInBoxChecking = true;
                                    break;
                                case StoringInBoxWithJobBoxPath:
                                    model.AllowPermitStoringInBoxWithJobBox = true;
                                    break;
                                case StoringInMemoryPath:
                                    model.AllowPermitStoringInMemory = true;
                                    break;
                                case PermitCopyPrintDuplexPath:
                                    model.AllowPermitCopyPrintDuplex = true;
                                    break;
                                case PermitCopyPrintCombinePath:
                                    model.AllowPermitCopyPrintCombine = true;
                                    break;
                                case PermitCopyPrintEcoPrintPath:
                                    model.AllowPermitCopyPrintEcoPrint = true;
                                    break;
                                case GuestPrintBlackAndWhitePath:
                                    model.GuestAllowPermitPrintBlackAndWhite = true;
                                    break;
                                case GuestPrintFullColorPath:
                                    model.GuestAllowPermitPrintFullColor = true;
                                    break;
                                case GuestCopyBlackAndWhitePath:
                                    model.GuestAllowPermitCopyBlackAndWhite = true;
                                    break;
                                case GuestCopySingleColorPath:
                                    model.GuestAllowPermitCopySingleColor = true;
                                    break;
                                case GuestCopyFullColorPath:
                                    model.GuestAllowPermitCopyFullColor = true;
                                    break;
                                case GuestSendPath:
                                    model.GuestAllowPermitSend = true;
                                    break;
                                case GuestFaxSendPath:
                                    model.GuestAllowPermitFaxSend = true;
                                    break;
                                case GuestStoringInBoxPath:
                                    model.GuestAllowPermitStoringInBox = true;
                                    break;
                                case GuestStoringInBoxCheckingPath:
                                    model.GuestAllowPermitStoringInBoxChecking = true;
                                    break;
                                case GuestStoringInBoxWithJobBoxPath:
                                    model.GuestAllowPermitStoringInBoxWithJobBox = true;
                                    break;
                                case GuestStoringInMemoryPath:
                                    model.GuestAllowPermitStoringInMemory = true;
                                    break;
                                case GuestPermitCopyPrintDuplexPath:
                                    model.GuestAllowPermitCopyPrintDuplex = true;
                                    break;
                                case GuestPermitCopyPrintCombinePath:
                                    model.GuestAllowPermitCopyPrintCombine = true;
                                    break;
                                case GuestPermitCopyPrintEcoPrintPath:
                                    model.GuestAllowPermitCopyPrintEcoPrint = true;
                                    break;
                                case ServerTypeListPath:
                                    // When the catalog has more than one server-types element,
                                    // each new one replaces the list built from the earlier one
                                    // instead of adding to it. The list stays null when no
                                    // server-types element exists.
                                    model.AllowServerTypes = new List<string>();
                                    // Only direct server-type children are selected, and the list
                                    // keeps their file order and any duplicate names.
                                    foreach (XmlNode xmlNode in securityDescNode.SelectNodes(ServerTypePath))
                                    {
                                        // A server-type element that has no name attribute is
                                        // skipped, so it adds no entry to the list.
                                        XmlAttribute serverTypeAttribute = xmlNode.Attributes[NameAttrPath];
                                        if (serverTypeAttribute != null)
                                            model.AllowServerTypes.Add(serverTypeAttribute.Value);
                                    }

                                    break;
                            }
                        }
                    }
                }
            }

            return model;
        }

        /// <summary>
        /// Builds the length and character-set limits of one named field from the len and chars
        /// attributes of a security-desc element. An attribute that is absent leaves that property
        /// at its default.
        /// </summary>
        private static FieldDescription getFieldDescription(XmlNode securityDescNode)
        {
            var desc = new FieldDescription();

            var lenAttr = securityDescNode.Attributes[LenAttrPath];
            var charsAttr = securityDescNode.Attributes[CharsAttrPath];

            if (lenAttr != null)
            {
                // The len attribute must hold an integer, or the whole model lookup fails with a
                // FormatException.
                desc.Length = Convert.ToInt32(lenAttr.Value);
            }

            if (charsAttr != null)
            {
                desc.CharacterSet = charsAttr.Value;
            }

            return desc;
        }
        #endregion
    }
}
