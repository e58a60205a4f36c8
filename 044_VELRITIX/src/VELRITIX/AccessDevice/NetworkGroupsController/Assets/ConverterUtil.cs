/*
 * Translates settings values between two parallel enum families, and between some of those enums
 * and bool flags or uploaded string names. Every method is a stateless static switch. Overloads
 * share a name, so the argument's type alone picks the direction of conversion. Enum-to-bool and
 * enum-to-enum conversions throw PACControllerException with UnexpectedDeviceResponse for any
 * value without a case, such as an integer cast to the enum, while the bool-to-enum methods and
 * the string mapping never throw. Most pairs round-trip, but a few collapse several inputs onto
 * one output, so reading a value and writing it back can change it.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
using VELRITIX.Utility.Common.Utils;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Assets
{
    /// <summary>
    /// Holds only static members and no fields, so calls share no state and can happen in any
    /// order.
    /// </summary>
    public sealed class ConverterUtil
    {
        /// <summary>
        /// Maps the two-valued on/off enum to a bool; any other underlying value, e.g.
        /// (ON_OFF_TYPE)5, reaches the default and throws rather than quietly becoming false.
        /// </summary>
        public static bool Convert(ON_OFF_TYPE type)
        {
            switch (type)
            {
                case ON_OFF_TYPE.Off:
                    return false;

                case ON_OFF_TYPE.On:
                    return true;

                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Inverse of the overload above and total over bool, so it cannot throw, and
        /// Convert(Convert(true)) returns true.
        /// </summary>
        public static ON_OFF_TYPE Convert(bool isOn)
        {
            return isOn ? ON_OFF_TYPE.On : ON_OFF_TYPE.Off;
        }

        /// <summary>
        /// Permit means true and Prohibit false; the bool-to-enum direction needs a name other than
        /// Convert, since C# cannot overload Convert(bool) by return type alone.
        /// </summary>
        public static bool ConvertPermitProhibit(PERMIT_PROHIBIT_TYPE type)
        {
            switch (type)
            {
                case PERMIT_PROHIBIT_TYPE.Permit:
                    return true;

                case PERMIT_PROHIBIT_TYPE.Prohibit:
                    return false;

                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static PERMIT_PROHIBIT_TYPE ConvertPermitProhibit(bool value)
        {
            return value ? PERMIT_PROHIBIT_TYPE.Permit : PERMIT_PROHIBIT_TYPE.Prohibit;
        }

        /// <summary>
        /// Produces only OFF, USE_PASSWORD or USE_PIN; the other ICcardLoginTypes members are
        /// accepted by the reverse overload further down but are never produced here.
        /// </summary>
        public static ICcardLoginTypes ConvertLogicMethodType(IC_CARD_LOGIN_METHOD_TYPE method)
        {
            switch (method)
            {
                case IC_CARD_LOGIN_METHOD_TYPE.Off:
                    return ICcardLoginTypes.OFF;
                case IC_CARD_LOGIN_METHOD_TYPE.Use_Password:
                    return ICcardLoginTypes.USE_PASSWORD;
                case IC_CARD_LOGIN_METHOD_TYPE.Use_Pin:
                    return ICcardLoginTypes.USE_PIN;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// This and the next overload are exact inverses over Logout and Keep_Login; any other
        /// value throws in either direction, even though the error code names a device response.
        /// </summary>
        public static AuthenticationStatusAfterPrint ConvertLogicMethodType(AUTH_STATUS_AFTER_PRINTING_TYPE method)
        {
            switch (method)
            {
                case AUTH_STATUS_AFTER_PRINTING_TYPE.Logout:
                    return AuthenticationStatusAfterPrint.Logout;
                case AUTH_STATUS_AFTER_PRINTING_TYPE.Keep_Login:
                    return AuthenticationStatusAfterPrint.Keep_Login;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static AUTH_STATUS_AFTER_PRINTING_TYPE ConvertLogicMethodType(AuthenticationStatusAfterPrint value)
        {
            switch (value)
            {
                case AuthenticationStatusAfterPrint.Logout:
                    return AUTH_STATUS_AFTER_PRINTING_TYPE.Logout;
                case AuthenticationStatusAfterPrint.Keep_Login:
                    return AUTH_STATUS_AFTER_PRINTING_TYPE.Keep_Login;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Duplex pair with identical member names on both sides, so a value survives a round trip
        /// through this and the next overload unchanged.
        /// </summary>
        public static DuplexPermitProhibitType ConvertLogicMethodType(DUPLEX_PERMIT_PROHIBIT_TYPE value)
        {
            switch (value)
            {
                case DUPLEX_PERMIT_PROHIBIT_TYPE.No_Limitation:
                    return DuplexPermitProhibitType.No_Limitation;
                case DUPLEX_PERMIT_PROHIBIT_TYPE.Only_Use_Duplex:
                    return DuplexPermitProhibitType.Only_Use_Duplex;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static DUPLEX_PERMIT_PROHIBIT_TYPE ConvertLogicMethodType(DuplexPermitProhibitType value)
        {
            switch (value)
            {
                case DuplexPermitProhibitType.No_Limitation:
                    return DUPLEX_PERMIT_PROHIBIT_TYPE.No_Limitation;
                case DuplexPermitProhibitType.Only_Use_Duplex:
                    return DUPLEX_PERMIT_PROHIBIT_TYPE.Only_Use_Duplex;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Three-way mapping whose member names match on both sides; these are also the names that
        /// ConvertUploadKNVFileValue rewrites uploaded values into.
        /// </summary>
        public static PrintCombinationRestriction ConvertLogicMethodType(COMBINE_PERMIT_PROHIBIT_TYPE value)
        {
            switch (value)
            {
                case COMBINE_PERMIT_PROHIBIT_TYPE.Off:
                    return PrintCombinationRestriction.Off;
                case COMBINE_PERMIT_PROHIBIT_TYPE.Permit_2_1_and_4_1_only:
                    return PrintCombinationRestriction.Permit_2_1_and_4_1_only;
                case COMBINE_PERMIT_PROHIBIT_TYPE.Permit_4_1_only:
                    return PrintCombinationRestriction.Permit_4_1_only;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static COMBINE_PERMIT_PROHIBIT_TYPE ConvertLogicMethodType(PrintCombinationRestriction value)
        {
            switch (value)
            {
                case PrintCombinationRestriction.Off:
                    return COMBINE_PERMIT_PROHIBIT_TYPE.Off;
                case PrintCombinationRestriction.Permit_2_1_and_4_1_only:
                    return COMBINE_PERMIT_PROHIBIT_TYPE.Permit_2_1_and_4_1_only;
                case PrintCombinationRestriction.Permit_4_1_only:
                    return COMBINE_PERMIT_PROHIBIT_TYPE.Permit_4_1_only;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Rewrites the three uploaded names to the matching COMBINE_PERMIT_PROHIBIT_TYPE member
        /// names, e.g. "Only_Use_4_In_1" becomes "Permit_4_1_only"; matching is exact and
        /// case-sensitive, so "only_use_4_in_1" falls through unchanged.
        /// </summary>
        public static string ConvertUploadKNVFileValue(string value)
        {
            switch (value)
            {
                // Uploaded data value names differ from the enum value names
                case "No_Limitation":
                    return "Off";
                case "Only_Use_2_In_1_And_4_In_1":
                    return "Permit_2_1_and_4_1_only";
                case "Only_Use_4_In_1":
                    return "Permit_4_1_only";
                // Anything else, including names already in enum form, other settings' values and
                // null, is returned as is, so applying the method twice gives the same result as
                // applying it once.
                default:
                    return value;
            }
        }

        /// <summary>
        /// EcoPrint pair, inverted exactly by the next overload; a value outside No_Limitation and
        /// Only_Use_EcoPrint throws.
        /// </summary>
        public static EcoPrintPermitProhibitType ConvertLogicMethodType(ECOPRINT_PERMIT_PROHIBIT_TYPE value)
        {
            switch (value)
            {
                case ECOPRINT_PERMIT_PROHIBIT_TYPE.No_Limitation:
                    return EcoPrintPermitProhibitType.No_Limitation;
                case ECOPRINT_PERMIT_PROHIBIT_TYPE.Only_Use_EcoPrint:
                    return EcoPrintPermitProhibitType.Only_Use_EcoPrint;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static ECOPRINT_PERMIT_PROHIBIT_TYPE ConvertLogicMethodType(EcoPrintPermitProhibitType value)
        {
            switch (value)
            {
                case EcoPrintPermitProhibitType.No_Limitation:
                    return ECOPRINT_PERMIT_PROHIBIT_TYPE.No_Limitation;
                case EcoPrintPermitProhibitType.Only_Use_EcoPrint:
                    return ECOPRINT_PERMIT_PROHIBIT_TYPE.Only_Use_EcoPrint;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Several string-backed members collapse here: OFF and False give Off, while ON, True and
        /// USE_PASSWORD give Use_Password. So True converted here and back through the overload
        /// above yields USE_PASSWORD, not True.
        /// </summary>
        public static IC_CARD_LOGIN_METHOD_TYPE ConvertLogicMethodType(ICcardLoginTypes value)
        {
            // Models (string):
            //   "False"   | "True"
            //   "OFF"     | "ON"
            //   "Off", "Use_Password" or "Use_Pin"
            switch (value)
            {
                case ICcardLoginTypes.OFF:
                case ICcardLoginTypes.False:
                    return IC_CARD_LOGIN_METHOD_TYPE.Off;
                case ICcardLoginTypes.ON:
                case ICcardLoginTypes.True:
                case ICcardLoginTypes.USE_PASSWORD:
                    return IC_CARD_LOGIN_METHOD_TYPE.Use_Password;
                case ICcardLoginTypes.USE_PIN:
                    return IC_CARD_LOGIN_METHOD_TYPE.Use_Pin;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// The two enums spell the members differently, e.g. LDAPover_SSL against LDAPoverSSL, so a
        /// name-based parse of one into the other would fail and the explicit switch is needed.
        /// </summary>
        public static LdapEncryption Convert(LDAP_ENCRYPTION_TYPE encryption)
        {
            switch (encryption)
            {
                case LDAP_ENCRYPTION_TYPE.Off:
                    return LdapEncryption.OFF;

                case LDAP_ENCRYPTION_TYPE.LDAPover_SSL:
                    return LdapEncryption.LDAPoverSSL;

                case LDAP_ENCRYPTION_TYPE.LDAPv3_TLS:
                    return LdapEncryption.LDAPv3TLS;

                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static LDAP_ENCRYPTION_TYPE Convert(LdapEncryption encryption)
        {
            switch (encryption)
            {
                case LdapEncryption.OFF:
                    return LDAP_ENCRYPTION_TYPE.Off;

                case LdapEncryption.LDAPoverSSL:
                    return LDAP_ENCRYPTION_TYPE.LDAPover_SSL;

                case LdapEncryption.LDAPv3TLS:
                    return LDAP_ENCRYPTION_TYPE.LDAPv3_TLS;

                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// External and Network both map to Network, and the reverse overload only ever produces
        /// Network, so an External mode that is read and written back becomes Network.
        /// </summary>
        public static AuthenticationType Convert(AUTHENTICATION_MODE_TYPE mode)
        {
            switch (mode)
            {
                case AUTHENTICATION_MODE_TYPE.Off:
                    return AuthenticationType.Off;
                case AUTHENTICATION_MODE_TYPE.Local:
                    return AuthenticationType.Local;
                case AUTHENTICATION_MODE_TYPE.Network:
                case AUTHENTICATION_MODE_TYPE.External:
                    return AuthenticationType.Network;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Only three inputs are handled; there is no AuthenticationType case that yields External.
        /// </summary>
        public static AUTHENTICATION_MODE_TYPE Convert(AuthenticationType mode)
        {
            switch (mode)
            {
                case AuthenticationType.Off:
                    return AUTHENTICATION_MODE_TYPE.Off;
                case AuthenticationType.Local:
                    return AUTHENTICATION_MODE_TYPE.Local;
                case AuthenticationType.Network:
                    return AUTHENTICATION_MODE_TYPE.Network;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Member names differ between the enums: Net_Kerveros pairs with Net_Kerberos, and
        /// Active_Directory pairs with Account_Agency. The reverse overload below uses the same
        /// pairs, so all three values round-trip.
        /// </summary>
        public static ServerType Convert(NETWORK_AUTHENTICATION_SERVER_TYPE type)
        {
            switch (type)
            {
                case NETWORK_AUTHENTICATION_SERVER_TYPE.Net_NTLM:
                    return ServerType.Net_NTLM;
                case NETWORK_AUTHENTICATION_SERVER_TYPE.Net_Kerveros:
                    return ServerType.Net_Kerberos;
                case NETWORK_AUTHENTICATION_SERVER_TYPE.Active_Directory:
                    return ServerType.Account_Agency;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static NETWORK_AUTHENTICATION_SERVER_TYPE Convert(ServerType type)
        {
            switch (type)
            {
                case ServerType.Net_NTLM:
                    return NETWORK_AUTHENTICATION_SERVER_TYPE.Net_NTLM;
                case ServerType.Net_Kerberos:
                    return NETWORK_AUTHENTICATION_SERVER_TYPE.Net_Kerveros;
                case ServerType.Account_Agency:
                    return NETWORK_AUTHENTICATION_SERVER_TYPE.Active_Directory;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        /// <summary>
        /// Maps Simple_Authentication, SASL and SASL_With_Sign one-to-one to Simple, SASL and
        /// SASLwithSign, and the next overload inverts it exactly; any other value throws.
        /// </summary>
        public static LdapAuthenticationType Convert(LDAP_AUTHENTICATION_MODE_TYPE authentication)
        {
            switch (authentication)
            {
                case LDAP_AUTHENTICATION_MODE_TYPE.Simple_Authentication:
                    return LdapAuthenticationType.Simple;
                case LDAP_AUTHENTICATION_MODE_TYPE.SASL:
                    return LdapAuthenticationType.SASL;
                case LDAP_AUTHENTICATION_MODE_TYPE.SASL_With_Sign:
                    return LdapAuthenticationType.SASLwithSign;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }

        public static LDAP_AUTHENTICATION_MODE_TYPE Convert(LdapAuthenticationType authentication)
        {
            switch (authentication)
            {
                case LdapAuthenticationType.Simple:
                    return LDAP_AUTHENTICATION_MODE_TYPE.Simple_Authentication;
                case LdapAuthenticationType.SASL:
                    return LDAP_AUTHENTICATION_MODE_TYPE.SASL;
                case LdapAuthenticationType.SASLwithSign:
                    return LDAP_AUTHENTICATION_MODE_TYPE.SASL_With_Sign;
                default:
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
            }
        }
    }
}
