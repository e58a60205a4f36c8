/*
 * Holds one set of authentication, LDAP, domain-name and per-user and guest permission settings,
 * and moves it between three forms: child elements of an XML node, typed properties, and a flat
 * list of setting results. Serialize writes a child element for each listed property that holds a
 * value, and puts the text in a value attribute. Deserialize walks the children back into the
 * properties by element name. Both methods use the same string constants for element and attribute
 * names, so a rename changes what both write and read. The domain-name list travels as repeated
 * DomainNameEntry elements with index, two auth-server and default attributes.
 * GetDeviceSettingSetResult pairs each set value with a caller-supplied result, and Clone returns
 * a copy that has its own domain-name list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Models
{
    /// <summary>
    /// A null string or a nullable property with no value means the setting is not set, and
    /// Serialize writes no element for it. Deserialize only assigns a property whose element is
    /// present with a value attribute, so every other property keeps what it held before the call.
    /// </summary>
    public sealed class SecurityValue
    {
        public bool? PermitUnknownJob { get; set; }

        /// <summary>
        /// Written whenever it is not null, so an empty string still produces a ServerName element
        /// with value="".
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Written with int.ToString, for example 389 becomes "389", and read back with int.Parse.
        /// </summary>
        public int? PortNumber { get; set; }

        /// <summary>
        /// Starts true, and none of the XML or result-list methods in this class read or set it.
        /// </summary>
        public bool PortNumberAvailable { get; set; } = true;

        /// <summary>
        /// Written as the enum member name and read back through GetEnumValue, which ignores letter
        /// case.
        /// </summary>
        public ServerType? ServerType { get; set; }

        public string DomainName { get; set; }

        /// <summary>
        /// Domain names in the order the entries were read. Position n is what
        /// DefaultDomainNameIndex refers to, and Serialize writes it as the index attribute. After
        /// Deserialize the list holds at least ten entries, padded with empty strings.
        /// </summary>
        public List<string> DomainNamesList { get; set; }

        /// <summary>
        /// Each value is a list whose element 0 is the first auth server and element 1 the second.
        /// Deserialize always stores exactly two elements, using empty strings for missing servers.
        /// </summary>
        public Dictionary<string, List<string>> DomainNameListAuthServers { get; set; }
        
        /// <summary>
        /// Zero-based position in DomainNamesList of the entry marked as default. When it is null,
        /// Serialize marks no entry as default.
        /// </summary>
        public int? DefaultDomainNameIndex { get; set; }

        public AuthenticationType? AuthenticationType { get; set; }

        public string CommandCenterAdministratorPassword { get; set; }

        public bool? ObtainNetworkUserProperty { get; set; }

        public string LdapServerName { get; set; }

        public int? LdapPortNumber { get; set; }

        public int? SearchTimeout { get; set; }

        /// <summary>
        /// Written as the LdapEncryption member name and parsed back case-insensitively through
        /// GetEnumValue.
        /// </summary>
        public LdapEncryption? LdapEcryption { get; set; }

        /// <summary>
        /// Same enum round trip as LdapEcryption: written by name and read back with GetEnumValue,
        /// which ignores case.
        /// </summary>
        public LdapAuthenticationType? LdapAuthenticationType { get; set; }

        public string Name1 { get; set; }

        public string Name2 { get; set; }

        public string EmailAddress { get; set; }

        public bool? KeyboardLogin { get; set; }

        /// <summary>
        /// Read through GetTypeValue. XML text that names no ICcardLoginTypes member therefore sets
        /// this property to null instead of throwing.
        /// </summary>
        public ICcardLoginTypes? PasswordLogin { get; set; }

        public bool? PinLogin { get; set; }

        /// <summary>
        /// Starts true, and none of the XML or result-list methods in this class read or set it.
        /// </summary>
        public bool IsICCardActivated { get; set; } = true;

        public bool? LocalAuthorization { get; set; }

        public bool? GuestAuthorization { get; set; }

        public bool? SimpleLogin { get; set; }

        public bool? DomainServerConf { get; set; }

        public bool? GroupAuthorization { get; set; }

        public bool? MyJobBatchOutput { get; set; }

        /// <summary>
        /// Read with case-sensitive Enum.Parse, unlike the properties read through GetEnumValue.
        /// The XML text must therefore match a member name's case exactly.
        /// </summary>
        public AuthenticationStatusAfterPrint? AuthStatusAfterPrint { get; set; }

        public bool? PinAndNumberOfPrints { get; set; }

        public bool? RegisterLoginNetworkUser { get; set; }

        public bool? DeleteOldNetworkUser { get; set; }

        /// <summary>
        /// Stored in XML under the element name AllowExpirationSetting, not under the property
        /// name.
        /// </summary>
        public bool? ExpirationSetting { get; set; }

        public int? NetworkUserValidityPeriod { get; set; }

        public bool? PermitPrintBlackAndWhite { get; set; }

        public bool? PermitPrintFullColor { get; set; }

        public bool? PermitCopyBlackAndWhite { get; set; }

        public bool? PermitCopySingleColor { get; set; }

        public bool? PermitCopyFullColor { get; set; }

        public bool? PermitSend { get; set; }

        public bool? PermitFaxSend { get; set; }

        public bool? PermitStoringInBox { get; set; }

        public bool? PermitStoringInMemory { get; set; }

        /// <summary>
        /// This enum and the two below are read with case-sensitive Enum.Parse. The combine value
        /// first passes through ConverterUtil.ConvertUploadKNVFileValue.
        /// </summary>
        public DuplexPermitProhibitType? PermitCopyPrintDuplex { get; set; }

        public PrintCombinationRestriction? PermitCopyPrintCombine { get; set; }

        public EcoPrintPermitProhibitType? PermitCopyPrintEcoPrint { get; set; }

        /// <summary>
        /// Guest counterparts of the Permit properties above. Each is written and read under its
        /// own element name, and the same when-set rule applies.
        /// </summary>
        public bool? GuestPermitPrintBlackAndWhite { get; set; }

        public bool? GuestPermitPrintFullColor { get; set; }

        public bool? GuestPermitCopyBlackAndWhite { get; set; }

        public bool? GuestPermitCopySingleColor { get; set; }

        public bool? GuestPermitCopyFullColor { get; set; }

        public bool? GuestPermitSend { get; set; }

        public bool? GuestPermitFaxSend { get; set; }

        public bool? GuestPermitStoringInBox { get; set; }

        public bool? GuestPermitStoringInMemory { get; set; }

        public DuplexPermitProhibitType? GuestPermitCopyPrintDuplex { get; set; }

        public PrintCombinationRestriction? GuestPermitCopyPrintCombine { get; set; }

        public EcoPrintPermitProhibitType? GuestPermitCopyPrintEcoPrint { get; set; }

        /// <summary>
        /// Element and attribute names used by both Serialize and Deserialize. Deserialize compares
        /// element local names against these exactly and case-sensitively, so the string value, not
        /// the constant name, decides which XML elements are recognised.
        /// </summary>
        private const string VALUE = "value";
        private const string SERVER_NAME = "ServerName";
        private const string DOMAIN_NAME = "DomainName";
        private const string DOMAIN_NAME_ENTRY = "DomainNameEntry";
        /// <summary>
        /// These four name the attributes on each DomainNameEntry element: its position, its first
        /// and second auth server, and whether it is the default.
        /// </summary>
        private const string DomainNameListIndex = "index";
        private const string DomainNameListAuthServer1 = "authServer1";
        private const string DomainNameListAuthServer2 = "authServer2";
        private const string DomainNameListDefault = "default";
        private const string PORT_NUMBER = "PortNumber";
        private const string LDAP_SERVER_NAME = "LDAPServerName";
        private const string NAME1 = "Name1";
        private const string NAME2 = "Name2";
        private const string EMAIL_ADDRESS = "EmailAddress";
        private const string OBTAIN_NETWORK_USER_PROPERTY = "ObtainNetworkUserProperty";
        private const string PERMIT_UNKNOWN_JOB = "PermitUnknownJob";
        private const string SEARCH_TIME_OUT = "SearchTimeout";
        private const string LDAP_PORT_NUMBER = "LDAPPortNumber";
        private const string LDAP_ENCRYPTION = "LDAPEncryption";
        private const string LDAP_AUTHENTICATION_TYPE = "LDAPAuthenticationType";
        private const string SERVER_TYPE = "ServerType";
        private const string AUTHENTICATION_TYPE = "AuthenticationType";
        private const string GROUP_AUTHORITY = "GroupAuthorization";
        private const string KEYBOARD_LOGIN = "KeyboardLogin";
        private const string PASSWORD_LOGIN = "PasswordLogin";
        private const string PIN_LOGIN = "PinLogin";
        private const string LOCAL_AUTHORITY = "LocalAuthorization";
        private const string GUEST_AUTHORITY = "GuestAuthorization";
        private const string SIMPLE_LOGIN = "SimpleLogin";
        private const string DOMAIN_SERVER_CONF = "DomainServerConf";
        private const string MY_JOB_BATCH_OUTPUT = "MyJobBatchOutput";
        private const string AUTH_STATUS_AFTER_PRINT = "AuthStatusAfterPrint";
        private const string PIN_AND_NUMBER_OF_PRINTS = "PinAndNumberOfPrints";
        private const string REGISTER_LOGIN_NETWORK_USER = "RegisterLoginNetworkUser";
        private const string DELETE_OLD_NETWORK_USER = "DeleteOldNetworkUser";
        /// <summary>
        /// The XML name differs from the property name ExpirationSetting, and only this string is
        /// matched when reading.
        /// </summary>
        private const string EXPIRATION_SETTING = "AllowExpirationSetting";
        private const string NETWORK_USER_VALIDITY_PERIOD = "NetworkUserValidityPeriod";
        private const string PERMIT_PRINT_BLACK_AND_WHITE = "PermitPrintBlackAndWhite";
        private const string PERMIT_PRINT_FULL_COLOR = "PermitPrintFullColor";
        private const string PERMIT_COPY_BLACK_AND_WHITE = "PermitCopyBlackAndWhite";
        private const string PERMIT_COPY_SINGLE_COLOR = "PermitCopySingleColor";
        private const string PERMIT_COPY_FULL_COLOR = "PermitCopyFullColor";
        private const string PERMIT_SEND = "PermitSend";
        private const string PERMIT_FAX_SEND = "PermitFaxSend";
        private const string PERMIT_STORING_IN_BOX = "PermitStoringInBox";
        private const string PERMIT_STORING_IN_MEMORY = "PermitStoringInMemory";
        private const string PERMIT_COPY_PRINT_DUPLEX = "PermitCopyPrintDuplex";
        private const string PERMIT_COPY_PRINT_COMBINE = "PermitCopyPrintCombine";
        private const string PERMIT_COPY_PRINT_ECO_PRINT = "PermitCopyPrintEcoPrint";
        private const string GUEST_PERMIT_PRINT_BLACK_AND_WHITE = "GuestPermitPrintBlankAndWhite";
        private const string GUEST_PERMIT_PRINT_FULL_COLOR = "GuestPermitPrintFullColor";
        private const string GUEST_PERMIT_COPY_BLACK_AND_WHITE = "GuestPermitCopyBlankAndWhite";
        private const string GUEST_PERMIT_COPY_SINGLE_COLOR = "GuestPermitCopySingleColor";
        private const string GUEST_PERMIT_COPY_FULL_COLOR = "GuestPermitCopyFullColor";
        private const string GUEST_PERMIT_SEND = "GuestPermitSend";
        private const string GUEST_PERMIT_FAX_SEND = "GuestPermitFaxSend";
        private const string GUEST_PERMIT_STORING_IN_BOX = "GuestPermitStoringInBox";
        private const string GUEST_PERMIT_STORING_IN_MEMORY = "GuestPermitStoringInMemory";
        private const string GUEST_PERMIT_COPY_PRINT_DUPLEX = "GuestPermitCopyPrintDuplex";
        private const string GUEST_PERMIT_COPY_PRINT_COMBINE = "GuestPermitCopyPrintCombine";
        private const string GUEST_PERMIT_COPY_PRINT_ECO_PRINT = "GuestPermitCopyPrintEcoPrint";
        
        /// <summary>
        /// Appends children to node in a fixed order: strings first, then the nullable values that
        /// are set, then one DomainNameEntry per domain-name list item. Existing children are not
        /// removed, so calling it twice on the same node leaves two copies of each element.
        /// </summary>
        public void Serialize(XElement node)
        {
            // SetXmlElementWithValue skips null strings, but an empty string is still written as
            // an element.
            SetXmlElementWithValue(node, SERVER_NAME, ServerName);
            SetXmlElementWithValue(node, DOMAIN_NAME, DomainName);
            SetXmlElementWithValue(node, LDAP_SERVER_NAME, LdapServerName);
            SetXmlElementWithValue(node, NAME1, Name1);
            SetXmlElementWithValue(node, NAME2, Name2);
            SetXmlElementWithValue(node, EMAIL_ADDRESS, EmailAddress);

            // bool.ToString produces "True" or "False", which bool.Parse in Deserialize reads
            // back.
            if (ObtainNetworkUserProperty.HasValue)
            {
                SetXmlElementWithValue(node, OBTAIN_NETWORK_USER_PROPERTY, ObtainNetworkUserProperty.Value.ToString());
            }
            if (PermitUnknownJob.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_UNKNOWN_JOB, PermitUnknownJob.Value.ToString());
            }
            // Integers are written with int.ToString, for example 60 becomes "60", and Deserialize
            // reads them back with int.Parse.
            if (SearchTimeout.HasValue)
            {
                SetXmlElementWithValue(node, SEARCH_TIME_OUT, SearchTimeout.Value.ToString());
            }
            if (LdapPortNumber.HasValue)
            {
                SetXmlElementWithValue(node, LDAP_PORT_NUMBER, LdapPortNumber.Value.ToString());
            }
            if (PortNumber.HasValue)
            {
                SetXmlElementWithValue(node, PORT_NUMBER, PortNumber.Value.ToString());
            }
            // Enum values are written through ToString as their member names. A value with no
            // named member would be written as its number.
            if (LdapEcryption.HasValue)
            {
                SetXmlElementWithValue(node, LDAP_ENCRYPTION, LdapEcryption.Value.ToString());
            }
            if (
                LdapAuthenticationType.HasValue)
            {
                SetXmlElementWithValue(node, LDAP_AUTHENTICATION_TYPE, LdapAuthenticationType.Value.ToString());
            }
            if (ServerType.HasValue)
            {
                SetXmlElementWithValue(node, SERVER_TYPE, ServerType.Value.ToString());
            }

            if (AuthenticationType.HasValue)
            {
                SetXmlElementWithValue(node, AUTHENTICATION_TYPE, AuthenticationType.Value.ToString());
            }
            if (KeyboardLogin.HasValue)
            {
                SetXmlElementWithValue(node, KEYBOARD_LOGIN, KeyboardLogin.Value.ToString());
            }
            // Written as the ICcardLoginTypes member name. Deserialize reads it with Enum.TryParse
            // through GetTypeValue.
            if (PasswordLogin.HasValue)
            {
                SetXmlElementWithValue(node, PASSWORD_LOGIN, PasswordLogin.Value.ToString());
            }
            if (PinLogin.HasValue)
            {
                SetXmlElementWithValue(node, PIN_LOGIN, PinLogin.Value.ToString());
            }
            if (LocalAuthorization.HasValue)
            {
                SetXmlElementWithValue(node, LOCAL_AUTHORITY, LocalAuthorization.Value.ToString());
            }
            if (GuestAuthorization.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_AUTHORITY, GuestAuthorization.Value.ToString());
            }
            if (SimpleLogin.HasValue)
            {
                SetXmlElementWithValue(node, SIMPLE_LOGIN, SimpleLogin.Value.ToString());
            }
            if (DomainServerConf.HasValue)
            {
                SetXmlElementWithValue(node, DOMAIN_SERVER_CONF, DomainServerConf.Value.ToString());
            }
            if (MyJobBatchOutput.HasValue)
            {
                SetXmlElementWithValue(node, MY_JOB_BATCH_OUTPUT, MyJobBatchOutput.Value.ToString());
            }
            if (AuthStatusAfterPrint.HasValue)
            {
                SetXmlElementWithValue(node, AUTH_STATUS_AFTER_PRINT, AuthStatusAfterPrint.Value.ToString());
            }
            if (PinAndNumberOfPrints.HasValue)
            {
                SetXmlElementWithValue(node, PIN_AND_NUMBER_OF_PRINTS, PinAndNumberOfPrints.Value.ToString());
            }
            if (RegisterLoginNetworkUser.HasValue)
            {
                SetXmlElementWithValue(node, REGISTER_LOGIN_NETWORK_USER, RegisterLoginNetworkUser.Value.ToString());
            }
            if (DeleteOldNetworkUser.HasValue)
            {
                SetXmlElementWithValue(node, DELETE_OLD_NETWORK_USER, DeleteOldNetworkUser.Value.ToString());
            }
            // The flag goes out under the AllowExpirationSetting element name.
            if (ExpirationSetting.HasValue)
            {
                SetXmlElementWithValue(node, EXPIRATION_SETTING, ExpirationSetting.Value.ToString());
            }
            if (NetworkUserValidityPeriod.HasValue)
            {
                SetXmlElementWithValue(node, NETWORK_USER_VALIDITY_PERIOD, NetworkUserValidityPeriod.Value.ToString());
            }
            if (GroupAuthorization.HasValue)
            {
                SetXmlElementWithValue(node, GROUP_AUTHORITY, GroupAuthorization.Value.ToString());
            }

            // Per-user permission flags and restrictions, then the guest ones below, follow the
            // same rule: an element is written only when the value is set.
            if (PermitPrintBlackAndWhite.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_PRINT_BLACK_AND_WHITE, PermitPrintBlackAndWhite.Value.ToString());
            }
            if (PermitPrintFullColor.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_PRINT_FULL_COLOR, PermitPrintFullColor.Value.ToString());
            }
            if (PermitCopyBlackAndWhite.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_COPY_BLACK_AND_WHITE, PermitCopyBlackAndWhite.Value.ToString());
            }
            if (PermitCopySingleColor.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_COPY_SINGLE_COLOR, PermitCopySingleColor.Value.ToString());
            }
            if (PermitCopyFullColor.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_COPY_FULL_COLOR, PermitCopyFullColor.Value.ToString());
            }
            if (PermitSend.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_SEND, PermitSend.Value.ToString());
            }
            if (PermitFaxSend.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_FAX_SEND, PermitFaxSend.Value.ToString());
            }
            if (PermitStoringInBox.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_STORING_IN_BOX, PermitStoringInBox.Value.ToString());
            }
            if (PermitStoringInMemory.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_STORING_IN_MEMORY, PermitStoringInMemory.Value.ToString());
            }
            if (PermitCopyPrintDuplex.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_COPY_PRINT_DUPLEX, PermitCopyPrintDuplex.Value.ToString());
            }
            if (PermitCopyPrintCombine.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_COPY_PRINT_COMBINE, PermitCopyPrintCombine.Value.ToString());
            }
            if (PermitCopyPrintEcoPrint.HasValue)
            {
                SetXmlElementWithValue(node, PERMIT_COPY_PRINT_ECO_PRINT, PermitCopyPrintEcoPrint.Value.ToString());
            }
            if (GuestPermitPrintBlackAndWhite.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_PRINT_BLACK_AND_WHITE,
                    GuestPermitPrintBlackAndWhite.Value.ToString());
            }
            if (GuestPermitPrintFullColor.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_PRINT_FULL_COLOR, GuestPermitPrintFullColor.Value.ToString());
            }
            if (GuestPermitCopyBlackAndWhite.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_COPY_BLACK_AND_WHITE, GuestPermitCopyBlackAndWhite.Value.ToString());
            }
            if (GuestPermitCopySingleColor.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_COPY_SINGLE_COLOR, GuestPermitCopySingleColor.Value.ToString());
            }
            if (GuestPermitCopyFullColor.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_COPY_FULL_COLOR, GuestPermitCopyFullColor.Value.ToString());
            }
            if (GuestPermitSend.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_SEND, GuestPermitSend.Value.ToString());
            }
            if (GuestPermitFaxSend.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_FAX_SEND, GuestPermitFaxSend.Value.ToString());
            }
            if (GuestPermitStoringInBox.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_STORING_IN_BOX, GuestPermitStoringInBox.Value.ToString());
            }
            if (GuestPermitStoringInMemory.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_STORING_IN_MEMORY, GuestPermitStoringInMemory.Value.ToString());
            }
            if (GuestPermitCopyPrintDuplex.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_COPY_PRINT_DUPLEX, GuestPermitCopyPrintDuplex.Value.ToString());
            }
            if (GuestPermitCopyPrintCombine.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_COPY_PRINT_COMBINE, GuestPermitCopyPrintCombine.Value.ToString());
            }
            if (GuestPermitCopyPrintEcoPrint.HasValue)
            {
                SetXmlElementWithValue(node, GUEST_PERMIT_COPY_PRINT_ECO_PRINT, GuestPermitCopyPrintEcoPrint.Value.ToString());
            }


            // Domain entries are written only when the list exists, and an empty list writes none.
            // Every item is written, including the empty padding strings that Deserialize adds.
            if (DomainNamesList != null)
            {
                // A null default index becomes -1, which matches no position, so every entry gets
                // default="False". With index 1 over three entries the flags come out False, True,
                // False.
                int i = DefaultDomainNameIndex ?? -1;
                for (int n = 0; n < DomainNamesList.Count; n++)
                {
                    string authServer1 = "";
                    string authServer2 = "";
                    // The dictionary key is the domain name with its position appended, so "corp"
                    // at position 2 is looked up as "corp2". When no key matches, both servers are
                    // written as empty strings.
                    string key = DomainNamesList[n] + n;
                    if (DomainNameListAuthServers != null && DomainNameListAuthServers.ContainsKey(key))
                    {
                        // Each server is read in its own try block, so a stored list with one
                        // element still yields the first server. The missing second one throws
                        // ArgumentOutOfRangeException, the catch handles it, and the server stays
                        // "".
                        try
                        {
                            authServer1 = DomainNameListAuthServers[key][0];
                        }
                        catch (Exception e)
                        {
                        }
                        try
                        {
                            authServer2 = DomainNameListAuthServers[key][1];
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    // The position goes out as the index attribute text, for example "2", and n ==
                    // i sets the default flag for exactly that entry.
                    SetXmlElementDomainName(node, DomainNamesList[n], n.ToString(), authServer1, authServer2, n == i);
                }
            }
        }

        /// <summary>
        /// Reads settings from node's direct children. The two domain collections are cleared first
        /// so their entries come only from this node, while other properties change only when their
        /// element appears. bool.Parse, int.Parse and Enum.Parse throw on text they cannot read,
        /// and properties set from earlier elements stay changed when that happens.
        /// </summary>
        public void Deserialize(XElement node)
        {
            if (DomainNamesList != null)
            {
                DomainNamesList.Clear();
            }
            if (DomainNameListAuthServers != null)
            {
                DomainNameListAuthServers.Clear();
            }
            foreach (XElement xe in node.Elements())
            {
                // A child without a value attribute is skipped entirely, and that includes
                // DomainNameEntry elements.
                string value = GetXmlElementValue(xe);
                if (value != null)
                {
                    // Unknown element names fall through the switch and are ignored. When an
                    // element name repeats, the last occurrence wins for single-valued properties.
                    switch (xe.Name.LocalName)
                    {
                        case SERVER_NAME:
                            ServerName = value;
                            break;
                        case DOMAIN_NAME:
                            DomainName = value;
                            break;
                        case PORT_NUMBER:
                            // int.Parse throws FormatException on non-numeric text and
                            // OverflowException on text beyond the Int32 range.
                            PortNumber = int.Parse(value);
                            break;
                        case LDAP_SERVER_NAME:
                            LdapServerName = value;
                            break;
                        case NAME1:
                            Name1 = value;
                            break;
                        case NAME2:
                            Name2 = value;
                            break;
                        case EMAIL_ADDRESS:
                            EmailAddress = value;
                            break;
                        case OBTAIN_NETWORK_USER_PROPERTY:
                            // bool.Parse accepts "true" or "false" in any letter case, ignoring
                            // surrounding whitespace. Anything else, such as "1", throws
                            // FormatException.
                            ObtainNetworkUserProperty = bool.Parse(value);
                            break;
                        case PERMIT_UNKNOWN_JOB:
                            PermitUnknownJob = bool.Parse(value);
                            break;
                        case SEARCH_TIME_OUT:
                            SearchTimeout = int.Parse(value);
                            break;
                        case LDAP_PORT_NUMBER:
                            LdapPortNumber = int.Parse(value);
                            break;
                        case LDAP_ENCRYPTION:
                            // GetEnumValue ignores case, so text that differs from a member name
                            // only in letter case still parses. Numeric text also parses, even
                            // when no member has that number.
                            LdapEcryption = GetEnumValue<LdapEncryption>(value);
                            break;
                        case LDAP_AUTHENTICATION_TYPE:
                            LdapAuthenticationType = GetEnumValue<LdapAuthenticationType>(value);
                            break;
                        case SERVER_TYPE:
                            ServerType = GetEnumValue<ServerType>(value);
                            break;
                        case AUTHENTICATION_TYPE:
                            AuthenticationType = GetEnumValue<AuthenticationType>(value);
                            break;
                        case KEYBOARD_LOGIN:
                            KeyboardLogin = bool.Parse(value);
                            break;
                        case PASSWORD_LOGIN:
                            // GetTypeValue never throws. Unrecognised text sets PasswordLogin to
                            // null and overwrites any earlier value.
                            PasswordLogin = GetTypeValue(value);
                            break;
                        case MY_JOB_BATCH_OUTPUT:
                            MyJobBatchOutput = bool.Parse(value);
                            break;
                        case AUTH_STATUS_AFTER_PRINT:
                            // Enum.Parse without the ignore-case flag, so the text must match a
                            // member name's case exactly. Text that matches no member throws
                            // ArgumentException.
                            AuthStatusAfterPrint = (AuthenticationStatusAfterPrint)Enum.Parse(typeof(AuthenticationStatusAfterPrint), value);
                            break;
                        case PIN_AND_NUMBER_OF_PRINTS:
                            PinAndNumberOfPrints = bool.Parse(value);
                            break;
                        case REGISTER_LOGIN_NETWORK_USER:
                            RegisterLoginNetworkUser = bool.Parse(value);
                            break;
                        case DELETE_OLD_NETWORK_USER:
                            DeleteOldNetworkUser = bool.Parse(value);
                            break;
                        case EXPIRATION_SETTING:
                            ExpirationSetting = bool.Parse(value);
                            break;
                        case NETWORK_USER_VALIDITY_PERIOD:
                            NetworkUserValidityPeriod = int.Parse(value);
                            break;
                        case PERMIT_PRINT_BLACK_AND_WHITE:
                            PermitPrintBlackAndWhite = bool.Parse(value);
                            break;
                        case PERMIT_PRINT_FULL_COLOR:
                            PermitPrintFullColor = bool.Parse(value);
                            break;
                        case PERMIT_COPY_BLACK_AND_WHITE:
                            PermitCopyBlackAndWhite = bool.Parse(value);
                            break;
                        case PERMIT_COPY_SINGLE_COLOR:
                            PermitCopySingleColor = bool.Parse(value);
                            break;
                        case PERMIT_COPY_FULL_COLOR:
                            PermitCopyFullColor = bool.Parse(value);
                            break;
                        case PERMIT_SEND:
                            PermitSend = bool.Parse(value);
                            break;
                        case PERMIT_FAX_SEND:
                            PermitFaxSend = bool.Parse(value);
                            break;
                        case PERMIT_STORING_IN_BOX:
                            PermitStoringInBox = bool.Parse(value);
                            break;
                        case PERMIT_STORING_IN_MEMORY:
                            PermitStoringInMemory = bool.Parse(value);
                            break;
                        case PERMIT_COPY_PRINT_DUPLEX:
                            PermitCopyPrintDuplex = (DuplexPermitProhibitType)Enum.Parse(typeof(DuplexPermitProhibitType), value);
                            break;
                        case PERMIT_COPY_PRINT_COMBINE:
                            // The raw text passes through ConverterUtil.ConvertUploadKNVFileValue
                            // before parsing, and Enum.Parse then matches the converted text
                            // case-sensitively.
                            PermitCopyPrintCombine = (PrintCombinationRestriction)Enum.Parse(typeof(PrintCombinationRestriction), ConverterUtil.ConvertUploadKNVFileValue(value));
                            break;
                        case PERMIT_COPY_PRINT_ECO_PRINT:
                            PermitCopyPrintEcoPrint = (EcoPrintPermitProhibitType)Enum.Parse(typeof(EcoPrintPermitProhibitType), value);
                            break;
                        case GUEST_PERMIT_PRINT_BLACK_AND_WHITE:
                            GuestPermitPrintBlackAndWhite = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_PRINT_FULL_COLOR:
                            GuestPermitPrintFullColor = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_COPY_BLACK_AND_WHITE:
                            GuestPermitCopyBlackAndWhite = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_COPY_SINGLE_COLOR:
                            GuestPermitCopySingleColor = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_COPY_FULL_COLOR:
                            GuestPermitCopyFullColor = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_SEND:
                            GuestPermitSend = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_FAX_SEND:
                            GuestPermitFaxSend = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_STORING_IN_BOX:
                            GuestPermitStoringInBox = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_STORING_IN_MEMORY:
                            GuestPermitStoringInMemory = bool.Parse(value);
                            break;
                        case GUEST_PERMIT_COPY_PRINT_DUPLEX:
                            GuestPermitCopyPrintDuplex = (DuplexPermitProhibitType)Enum.Parse(typeof(DuplexPermitProhibitType), value);
                            break;
                        case GUEST_PERMIT_COPY_PRINT_COMBINE:
                            // Same conversion and case-sensitive parse as the per-user combine
                            // setting.
                            GuestPermitCopyPrintCombine = (PrintCombinationRestriction)Enum.Parse(typeof(PrintCombinationRestriction), ConverterUtil.ConvertUploadKNVFileValue(value));
                            break;
                        case GUEST_PERMIT_COPY_PRINT_ECO_PRINT:
                            GuestPermitCopyPrintEcoPrint = (EcoPrintPermitProhibitType)Enum.Parse(typeof(EcoPrintPermitProhibitType), value);
                            break;

                        case PIN_LOGIN:
                            PinLogin = bool.Parse(value);
                            break;
                        case LOCAL_AUTHORITY:
                            LocalAuthorization = bool.Parse(value);
                            break;
                        case GUEST_AUTHORITY:
                            GuestAuthorization = bool.Parse(value);
                            break;
                        case SIMPLE_LOGIN:
                            SimpleLogin = bool.Parse(value);
                            break;
                        case DOMAIN_SERVER_CONF:
                            DomainServerConf = bool.Parse(value);
                            break;
                        case GROUP_AUTHORITY:
                            GroupAuthorization = bool.Parse(value);
                            break;
                        // Each entry appends its value, so the list follows document order, not
                        // the order of the index attributes.
                        case DOMAIN_NAME_ENTRY:
                            // The collections are created here only when needed. They stay null
                            // after the loop if they were null before the call and the node had no
                            // entries.
                            if (DomainNamesList == null)
                            {
                                DomainNamesList = new List<string>();
                            }
                            DomainNamesList.Add(value);
                            if (DomainNameListAuthServers == null)
                            {
                                DomainNameListAuthServers = new Dictionary<string, List<string>>();
                            }
                            // The dictionary key is the index attribute text, so index="3" stores
                            // its servers under "3". A missing or empty attribute gives the
                            // empty-string key.
                            string index = string.Empty;
                            var indexAtt = xe.Attribute(DomainNameListIndex);
                            if (indexAtt != null && indexAtt.Value.Length > 0)
                            {
                                index = indexAtt.Value;
                            }
                            // When two entries share a key, only the first entry's servers are
                            // kept, though every entry still adds its name to the list.
                            if (!DomainNameListAuthServers.ContainsKey(index))
                            {
                                var authServer1 = xe.Attribute(DomainNameListAuthServer1);
                                var authServer2 = xe.Attribute(DomainNameListAuthServer2);
                                // Missing server attributes become empty strings, so each stored
                                // list always has exactly two elements.
                                DomainNameListAuthServers.Add(index,
                                    new List<string>()
                                    {
                                        authServer1 != null ? authServer1.Value : "",
                                        authServer2 != null ? authServer2.Value : ""
                                    });

                            }
                            var isDefault = xe.Attribute(DomainNameListDefault);
                            if (isDefault != null)
                            {
                                // The default index is the position just added, Count - 1, so a
                                // third entry marked True gives 2. When several entries say True
                                // the last one wins, and a default attribute that is not a bool
                                // makes bool.Parse throw.
                                if (bool.Parse(isDefault.Value))
                                {
                                    DefaultDomainNameIndex = DomainNamesList.Count - 1;
                                }
                            }
                            break;
                    }
                }
            }
            // Runs only when the list was null before the call and no entries were read. A list
            // that already existed was cleared but is not null, so it skips this step and is only
            // padded below.
            if (DomainNamesList == null)
            {
                DomainNamesList = new List<string>();
                // With no DomainName the single entry is an empty string marked as default at
                // position 0. Otherwise DomainName becomes entry 0 and DefaultDomainNameIndex
                // keeps its previous value.
                if (string.IsNullOrEmpty(DomainName))
                {
                    DefaultDomainNameIndex = 0;
                    DomainNamesList.Add(string.Empty);
                }
                else
                {
                    DomainNamesList.Add(DomainName);
                }
            }

            // Pads with empty strings to at least ten entries and never trims: three entries gain
            // seven blanks, while twelve stay twelve.
            while (DomainNamesList.Count < 10)
            {
                DomainNamesList.Add(string.Empty);
            }
        }

        /// <summary>
        /// Returns the new element, appended as the last child of node, or returns null without
        /// touching node when the value is null. The value is stored in the value attribute, not as
        /// element text.
        /// </summary>
        public static XElement SetXmlElementWithValue(XElement node, string elementName, string elementValue)
        {
            if (elementValue == null)
            {
                return null;
            }
            XElement xe = new XElement(elementName);
            node.Add(xe);
            xe.SetAttributeValue(VALUE, elementValue);

            return xe;
        }
        /// <summary>
        /// Builds one DomainNameEntry child carrying all five attributes, with isDefault written as
        /// "True" or "False". Empty server strings are still written as empty attributes.
        /// </summary>
        public static XElement SetXmlElementDomainName(XElement node, string elementValue, string index, string authServer1,
            string authServer2, bool isDefault)
        {
            XElement xe = new XElement(DOMAIN_NAME_ENTRY);
            node.Add(xe);
            xe.SetAttributeValue(VALUE, elementValue);
            xe.SetAttributeValue(DomainNameListIndex, index);
            xe.SetAttributeValue(DomainNameListAuthServer1, authServer1);
            xe.SetAttributeValue(DomainNameListAuthServer2, authServer2);
            xe.SetAttributeValue(DomainNameListDefault, isDefault.ToString());
            return xe;
        }

        /// <summary>
        /// Returns the value attribute text, or null when that attribute is absent. Element text
        /// content is never read.
        /// </summary>
        public static string GetXmlElementValue(XElement node)
        {
            return node.Attribute(VALUE)?.Value;
        }

        /// <summary>
        /// Parses case-insensitively. It throws ArgumentException when the text names no member or
        /// T is not an enum type, and ArgumentNullException when the text is null.
        /// </summary>
        public static T GetEnumValue<T>(string xmlValue)
        {
            return (T)Enum.Parse(typeof(T), xmlValue, true);
        }

        /// <summary>
        /// Builds one result per setting, each carrying the same result argument. The six string
        /// settings are always included, even when null, while nullable ones are added only when
        /// set. Their text comes from ToString, so true gives "True" and an enum gives its member
        /// name.
        /// </summary>
        public List<DeviceSettingSetResult<SecurityValueSettings, T>> GetDeviceSettingSetResult<T>(T result)
        {
            List<DeviceSettingSetResult<SecurityValueSettings, T>> list = new List<DeviceSettingSetResult<SecurityValueSettings, T>>();
            list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.ServerName, ServerName, result));
            list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.DomainName, DomainName, result));
            list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.LdapServerName, LdapServerName, result));
            list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.Name1, Name1, result));
            list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.Name2, Name2, result));
            list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.EmailAddress, EmailAddress, result));

            // Comparing a nullable with null is the same check as HasValue in Serialize.
            if (ObtainNetworkUserProperty != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.ObtainNetworkUserProperty, ObtainNetworkUserProperty.ToString(), result));
            }
            if (PermitUnknownJob != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitUnknownJob, PermitUnknownJob.ToString(), result));
            }
            if (SearchTimeout != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.SearchTimeout, SearchTimeout.ToString(), result));
            }
            if (LdapPortNumber != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.LdapPortNumber, LdapPortNumber.ToString(), result));
            }
            if (PortNumber != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PortNumber, PortNumber.ToString(), result));
            }
            if (LdapEcryption != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.LdapEcryption, LdapEcryption.ToString(), result));
            }
            if (LdapAuthenticationType != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.LdapAuthenticationType, LdapAuthenticationType.ToString(), result));
            }
            if (ServerType != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.ServerType, ServerType.ToString(), result));
            }
            if (AuthenticationType != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.AuthenticationType, AuthenticationType.ToString(), result));
            }
            if (KeyboardLogin != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.KeyboardLogin, KeyboardLogin.ToString(), result));
            }
            if (PasswordLogin != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PasswordLogin, PasswordLogin.ToString(), result));
            }
            if (PinLogin != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PinLogin, PinLogin.ToString(), result));
            }
            if (LocalAuthorization != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.LocalAuthorization, LocalAuthorization.ToString(), result));
            }
            if (GuestAuthorization != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestAuthorization, GuestAuthorization.ToString(), result));
            }
            if (SimpleLogin != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.SimpleLogin, SimpleLogin.ToString(), result));
            }
            if (MyJobBatchOutput != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.MyJobBatchOutput, MyJobBatchOutput.ToString(), result));
            }
            if (AuthStatusAfterPrint != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.AuthStatusAfterPrint, AuthStatusAfterPrint.ToString(), result));
            }
            if (PinAndNumberOfPrints != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PinAndNumberOfPrints, PinAndNumberOfPrints.ToString(), result));
            }
            if (RegisterLoginNetworkUser != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.RegisterLoginNetworkUser, RegisterLoginNetworkUser.ToString(), result));
            }
            if (DeleteOldNetworkUser != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.DeleteOldNetworkUser, DeleteOldNetworkUser.ToString(), result));
            }
            if (ExpirationSetting != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.ExpirationSetting, ExpirationSetting.ToString(), result));
            }
            if (NetworkUserValidityPeriod != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.NetworkUserValidityPeriod, NetworkUserValidityPeriod.ToString(), result));
            }
            if (PermitPrintBlackAndWhite != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitPrintBlackAndWhite, PermitPrintBlackAndWhite.ToString(), result));
            }
            if (PermitPrintFullColor != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitPrintFullColor, PermitPrintFullColor.ToString(), result));
            }
            if (PermitCopyBlackAndWhite != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitCopyBlackAndWhite, PermitCopyBlackAndWhite.ToString(), result));
            }
            if (PermitCopySingleColor != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitCopySingleColor, PermitCopySingleColor.ToString(), result));
            }
            if (PermitCopyFullColor != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitCopyFullColor, PermitCopyFullColor.ToString(), result));
            }
            if (PermitSend != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitSend, PermitSend.ToString(), result));
            }
            if (PermitFaxSend != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitFaxSend, PermitFaxSend.ToString(), result));
            }
            if (PermitStoringInBox != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitStoringInBox, PermitStoringInBox.ToString(), result));
            }
            if (PermitStoringInMemory != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitStoringInMemory, PermitStoringInMemory.ToString(), result));
            }
            if (PermitCopyPrintDuplex != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitCopyPrintDuplex, PermitCopyPrintDuplex.ToString(), result));
            }
            if (PermitCopyPrintCombine != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitCopyPrintCombine, PermitCopyPrintCombine.ToString(), result));
            }
            if (PermitCopyPrintEcoPrint != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.PermitCopyPrintEcoPrint, PermitCopyPrintEcoPrint.ToString(), result));
            }
            // Guest entries follow the same rule but come in a slightly different order from the
            // properties: full-color copy before single-color, fax send before send, and combine
            // before duplex.
            if (GuestPermitPrintBlackAndWhite != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitPrintBlackAndWhite, GuestPermitPrintBlackAndWhite.ToString(), result));
            }
            if (GuestPermitPrintFullColor != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitPrintFullColor, GuestPermitPrintFullColor.ToString(), result));
            }
            if (GuestPermitCopyBlackAndWhite != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitCopyBlackAndWhite, GuestPermitCopyBlackAndWhite.ToString(), result));
            }
            if (GuestPermitCopyFullColor != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitCopyFullColor, GuestPermitCopyFullColor.ToString(), result));
            }
            if (GuestPermitCopySingleColor != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitCopySingleColor, GuestPermitCopySingleColor.ToString(), result));
            }
            if (GuestPermitFaxSend != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitFaxSend, GuestPermitFaxSend.ToString(), result));
            }
            if (GuestPermitSend != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitSend, GuestPermitSend.ToString(), result));
            }
            if (GuestPermitStoringInBox != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitStoringInBox, GuestPermitStoringInBox.ToString(), result));
            }
            if (GuestPermitStoringInMemory != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitStoringInMemory, GuestPermitStoringInMemory.ToString(), result));
            }
            if (GuestPermitCopyPrintCombine != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitCopyPrintCombine, GuestPermitCopyPrintCombine.ToString(), result));
            }
            if (GuestPermitCopyPrintDuplex != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitCopyPrintDuplex, GuestPermitCopyPrintDuplex.ToString(), result));
            }
            if (GuestPermitCopyPrintEcoPrint != null)
            {
                list.Add(new DeviceSettingSetResult<SecurityValueSettings, T>(SecurityValueSettings.GuestPermitCopyPrintEcoPrint, GuestPermitCopyPrintEcoPrint.ToString(), result));
            }

            return list;
        }

        /// <summary>
        /// Uses case-sensitive Enum.TryParse, so unmatched text returns null instead of throwing.
        /// Numeric text succeeds even when no member has that number.
        /// </summary>
        private static ICcardLoginTypes? GetTypeValue(string value)
        {
            if (Enum.TryParse(value, out ICcardLoginTypes result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// MemberwiseClone copies every field, so reference-typed values are shared with this
        /// instance. DomainNamesList is then replaced by a new list holding the same strings, so
        /// adding to or clearing the copy's list leaves this one unchanged.
        /// </summary>
        public Object Clone()
        {
            SecurityValue newSecurityValue = (SecurityValue)this.MemberwiseClone();
            if (DomainNamesList != null)
            {
                newSecurityValue.DomainNamesList = new List<String>(DomainNamesList);
            }
            return newSecurityValue;
        }
    }
}
