/*
 * Holds dotted object identifier strings for device settings, plus helpers that build per-row
 * identifiers for a group authorization table. Fixed settings are string constants. Table cells
 * come from static methods that append a row number to a column prefix, so a caller picks the
 * column by method and the row by the integer argument. The class keeps no state.
 */
namespace VELRITIX.AccessDevice.NetworkGroupsController.Assets {
  sealed class MIB {

    public const string KmPacSecurityLock = ".1.3.6.1.4.1.1347.42.27.2.0";
    public const string KmPacSecurityLockExt = ".1.3.6.1.4.1.1347.42.27.9.0";
    /// <summary>
    /// Unlike the constants above it, this value and the authentication settings values further
    /// down have no leading dot. Their text therefore differs in form from the rest, and any string
    /// comparison must use them exactly as written.
    /// </summary>
    public const string KmUserListSecurtyLock = "1.3.6.1.4.1.1347.42.24.1.6.0";
    
    public const string KmNetworkUserPropertyEnable = ".1.3.6.1.4.1.1347.42.26.1.0";
    public const string KmNetworkUserPropertyLdapServerName = ".1.3.6.1.4.1.1347.42.26.2.1.0";
    public const string KmNetworkUserPropertyLdapPortNumber = ".1.3.6.1.4.1.1347.42.26.2.2.0";
    public const string KmNetworkUserPropertyLdapEncryption = ".1.3.6.1.4.1.1347.42.26.2.3.0";
    public const string KmNetworkUserPropertySearchTimeout = ".1.3.6.1.4.1.1347.42.26.2.4.0";
    public const string KmNetworkUserPropertyInfoTagSetting = ".1.3.6.1.4.1.1347.42.26.3.1.3";

    /// <summary>
    /// Each helper appends the decimal form of x to a column prefix under
    /// .1.3.6.1.4.1.1347.42.27.5.1. For example, KmGroupAuthorizationInfoName(3) yields
    /// .1.3.6.1.4.1.1347.42.27.5.1.3.3, where the first 3 picks the column and the last one the
    /// row. No range check is made, so zero or a negative value is appended as it is; -1 gives
    /// .1.3.6.1.4.1.1347.42.27.5.1.1.-1 from the first helper.
    /// </summary>
    public static string KmGroupAuthorizationInfoIndex(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.1." + x.ToString();
    }
    public static string KmGroupAuthorizationInfoId(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.2." + x.ToString();
    }
    public static string KmGroupAuthorizationInfoName(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.3." + x.ToString();
    }
    public static string KmGroupAuthorizationAccessLevel(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.4." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionPrintMono(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.5." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionPrintFullColor(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.6." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionCopyMono(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.7." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionCopySingleColor(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.8." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionCopyFullColor(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.9." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionFaxTx(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.10." + x.ToString();
    }

    public static string KmGroupAuthorizationRestrictionSend(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.11." + x.ToString();
    }

    public static string KmGroupAuthorizationRestrictionStoringBox(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.12." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionStoringMemory(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.13." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionCopyPrintDuplex(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.14." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionCopyPrintCombination(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.15." + x.ToString();
    }
    public static string KmGroupAuthorizationRestrictionCopyPrintEcoPrint(int x) {
      return ".1.3.6.1.4.1.1347.42.27.5.1.16." + x.ToString();
    }


    public const int IndexName1 = 1;
    public const int IndexName2 = 2;
    public const int IndexEmailAddress = 3;

    /// <summary>
    /// These group authorization scalars share the .1.3.6.1.4.1.1347.42.27 prefix with the table
    /// helpers above. Each one ends in .0 for a single value, while the table cells end in a row
    /// number.
    /// </summary>
    public const string KmGroupAuthorizationEnable = ".1.3.6.1.4.1.1347.42.27.1.0";
    public const string KmGroupAuthorizationInfoCreateGroup = ".1.3.6.1.4.1.1347.42.27.3.0";
    public const string KmGroupAuthorizationInfoDeleteGroup = ".1.3.6.1.4.1.1347.42.27.4.0";
    public const string KmGroupAuthorizationInfoCounterMax = ".1.3.6.1.4.1.1347.42.27.6.0";
    public const string KmGroupAuthorizationInfoTotalCount = ".1.3.6.1.4.1.1347.42.27.7.0";
    public const string KmGroupAuthorizationInfoMemberCheck = ".1.3.6.1.4.1.1347.42.27.8.0";

    //Settings Security
    public const string KmUserAuthenEnable = "1.3.6.1.4.1.1347.42.24.3.1.0";
    public const string KmUserAuthenJobPermission = "1.3.6.1.4.1.1347.42.24.3.2.0";
    public const string KmUserAuthenSvrDomainName = "1.3.6.1.4.1.1347.42.24.3.3.0";
    public const string KmUserAuthenSvrHostName = "1.3.6.1.4.1.1347.42.24.3.4.0";
    public const string KmUserAuthenSvrKmcServerPort = "1.3.6.1.4.1.1347.42.24.3.5.0";
    /// <summary>
    /// These two sit on a different branch (.42.5.1.1) from the authentication settings around them
    /// and end in .1 rather than .0.
    /// </summary>
    public const string KmKeyBoardLoginSetting = "1.3.6.1.4.1.1347.42.5.1.1.31.1";
    public const string KmICcardLoginSetting = "1.3.6.1.4.1.1347.42.5.1.1.30.1";

    public const string KmUserAuthenLocalAuthorizationEnable = "1.3.6.1.4.1.1347.42.24.3.6.0";
    public const string KmUserAuthenticationSimpleLoginEnable = "1.3.6.1.4.1.1347.42.24.3.7.0";
  }
}
