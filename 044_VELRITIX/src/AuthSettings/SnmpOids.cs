using System;


namespace AuthSettings
{
    /// <summary>
    /// Provides the OIDs using in the network group subsystem and the constants for the OIDs.
    /// </summary>
    internal sealed class SnmpOids
    {
        //MFP OIDs

        /// <summary>
        /// Private Area Control SSL
        /// </summary>
        public const string AccessControlStatusOid = ".1.3.6.1.4.1.1347.42.27.2.0";

        /// <summary>
        /// Network Group limit
        /// </summary>
        public const string AccessControlModeOid = ".1.3.6.1.4.1.1347.42.27.9.0";

        /// <summary>
        /// Authentication Log Number
        /// </summary>
        public const string DeviceModelOid = "1.3.6.1.4.1.1347.42.24.1.6.0";


        /// <summary>
        /// Device Information
        /// </summary>

        public const string NetworkGroupsEnabledOid = ".1.3.6.1.4.1.1347.42.26.1.0";

        /// <summary>
        /// Product Name
        /// </summary>
        public const string GroupTableOid = ".1.3.6.1.4.1.1347.42.26.2.1.0";

        /// <summary>
        /// Serial Number
        /// </summary>
        public const string GroupNameColumnOid = ".1.3.6.1.4.1.1347.42.26.2.2.0";

        /// <summary>
        /// Version Number
        /// </summary>
        public const string GroupPermissionColumnOid = ".1.3.6.1.4.1.1347.42.26.2.3.0";

        /// <summary>
        /// Japanese Model Name Used for the printer
        /// </summary>
        public const string GroupStatusColumnOid = ".1.3.6.1.4.1.1347.42.26.2.4.0";

        /// <summary>
        /// Device APL Version (EN or -- when the device is off/deep sleep mode)
        /// </summary>
        public const string AuthenticationSettingOid = ".1.3.6.1.4.1.1347.42.26.3.1.3";

        /// <summary>
        /// MFP
        /// </summary>
        public const int SnmpValueOne = 1;

        /// <summary>
        /// Printer
        /// </summary>
        public const int SnmpValueTwo = 2;

        /// <summary>
        /// Device Does Not Exist
        /// </summary>
        public const int SnmpValueThree = 3;


        //PAC OIDs

        /// <summary>
        /// Group number
        /// </summary>
        public const string FirmwareVersionOid = ".1.3.6.1.4.1.1347.42.27.1.0";

        /// <summary>
        /// Register Group
        /// </summary>
        public const string SerialNumberOid = ".1.3.6.1.4.1.1347.42.27.3.0";

        /// <summary>
        /// Register Result
        /// </summary>
        public const string DeviceNameOid = ".1.3.6.1.4.1.1347.42.27.4.0";

        /// <summary>
        /// Unlike most OIDs here, this one has no summary, so its meaning rests on its name and its
        /// place in the 42.27 branch.
        /// </summary>
        public const string LockStatusOid = ".1.3.6.1.4.1.1347.42.27.6.0";

        public const string UserCountOid = ".1.3.6.1.4.1.1347.42.27.7.0";

        public const string GroupCountOid = ".1.3.6.1.4.1.1347.42.27.8.0";

        /// <summary>
        /// This OID and the others in the 42.24.3 branch are written without a leading dot, unlike
        /// the 42.26 and 42.27 entries, so any code that compares OIDs as strings must allow for
        /// both forms.
        /// </summary>
        public const string LoginSettingsOid = "1.3.6.1.4.1.1347.42.24.3.1.0";

        public const string LoginTimeoutOid = "1.3.6.1.4.1.1347.42.24.3.2.0";

        public const string LoginRetryOid = "1.3.6.1.4.1.1347.42.24.3.3.0";

        public const string LogoutSettingsOid = "1.3.6.1.4.1.1347.42.24.3.4.0";

        public const string SessionTimeoutOid = "1.3.6.1.4.1.1347.42.24.3.5.0";

        public const string PinSettingOid = "1.3.6.1.4.1.1347.42.5.1.1.31.1";

        public const string PinLengthOid = "1.3.6.1.4.1.1347.42.5.1.1.30.1";

        public const string CardReaderSettingOid = "1.3.6.1.4.1.1347.42.24.3.6.0";

        public const string CardReaderStatusOid = "1.3.6.1.4.1.1347.42.24.3.7.0";

        // NWG SNMP group object identifiers

        /// <summary>
        /// Get Group
        /// </summary>
        public static string GroupIdOid(int index)
        {
            // The index is appended as a decimal sub-identifier; index 3 gives
            // ".1.3.6.1.4.1.1347.42.27.5.1.1.3". No range check is made, so a negative index
            // yields a "-" in the OID.
            return ".1.3.6.1.4.1.1347.42.27.5.1.1." + index.ToString();
        }

        /// <summary>
        /// Get Group Name
        /// </summary>
        public static string GroupNameOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.2." + index.ToString();
        }

        /// <summary>
        /// Self-Management
        /// </summary>
        public static string GroupAuthorizationOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.3." + index.ToString();
        }

        /// <summary>
        /// Get Other PC Name
        /// </summary>
        public static string GroupMemberOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.4." + index.ToString();
        }

        /// <summary>
        /// Print Permit
        /// </summary>
        public static string GroupPrintPermissionOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.5." + index.ToString();
        }

        /// <summary>
        /// Permit Print Color (switch)
        /// </summary>
        public static string GroupCopyPermissionOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.6." + index.ToString();
        }

        /// <summary>
        /// Copy Permit
        /// </summary>
        public static string GroupSendPermissionOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.7." + index.ToString();
        }

        /// <summary>
        /// Copy Permit Color 
        /// </summary>
        public static string GroupStoragePermissionOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.8." + index.ToString();
        }

        /// <summary>
        /// Permit Send
        /// </summary>
        public static string GroupDuplexPermissionOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.9." + index.ToString();
        }

        /// <summary>
        /// Permit Fax Send
        /// </summary>
        public static string GroupCombinePermissionOid(int index)
        {
            // From this builder on the column number is two digits (10 to 16), so the prefix
            // length is not fixed across builders.
            return ".1.3.6.1.4.1.1347.42.27.5.1.10." + index.ToString();
        }

        /// <summary>
        /// Permit Storing in Boxes
        /// </summary>
        public static string GroupEcoPrintPermissionOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.11." + index.ToString();
        }

        /// <summary>
        /// Permit Storing in Memory
        /// </summary>
        public static string GroupGuestPermissionOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.12." + index.ToString();
        }

        /// <summary>
        /// Unknown Job Suspension
        /// </summary>
        public static string GroupGuestPrintOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.13." + index.ToString();
        }

        /// <summary>
        /// Allow Managing Saved Authentication Information 
        /// </summary>
        public static string GroupGuestCopyOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.14." + index.ToString();
        }

        /// <summary>
        /// Network User Information Expiration Settings
        /// </summary>
        public static string GroupGuestSendOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.15." + index.ToString();
        }

        /// <summary>
        /// Validity Period
        /// </summary>
        public static string GroupGuestStorageOid(int index)
        {
            return ".1.3.6.1.4.1.1347.42.27.5.1.16." + index.ToString();
        }
    }
}
