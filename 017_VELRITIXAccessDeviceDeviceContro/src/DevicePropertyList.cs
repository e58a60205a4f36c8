/*
 * Holds static, read-only tables of device property ids grouped by feature, so controller code can
 * test whether an id belongs to a group or walk a group in a fixed order, plus maps that tie an id
 * to related ids or labels. The readonly modifier fixes only each field's reference: the lists,
 * arrays and dictionaries can still be changed at run time, and any such change is shared
 * process-wide. Some tables chain together: the custom size maps lead from 60328 to its X id 60330
 * and Y id 60331, and from 60330 to its min id 60334 and max id 60335.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController
{
	/// <summary>
	/// The DevicePropertyList is only used inside the device controllers.
	/// It contains properties that are grouped together into an array or
	/// a list.
	/// </summary>
	public class DevicePropertyList
	{
		/// <summary>
		/// All members are static, so an instance carries no data; the tables are reached through
		/// the class name.
		/// </summary>
		public DevicePropertyList() {}

		#region TimerSchedule
		/// <summary>
		/// List of Preset Weekly Timer Settings
		/// </summary>
		public static readonly List<int> _weeklyTimerSettings = new List<int>() { 30001, 30002, 30003, 30004 };

		/// <summary>
		/// List of External Address Book Names
		/// </summary>
		public static readonly List<int> _externalAddressBooks = new List<int>() { 10321, 10322, 10323, 10324, 10325, 10326, 10327, 10328, 10329, 10330, 10331, 10332 };

		/// <summary>
		/// List of External Address Book Name without header
		/// </summary>
		public static readonly List<int> _externalAddressBooksWithoutHeaders = new List<int>() { 10322, 10323, 10324, 10325, 10326, 10327, 10328, 10329, 10330, 10331, 10332};

        /// <summary>
        /// List of External Address Books from individual_fax_server_eba protocol
        /// </summary>
        public static readonly List<int> _faxServerExternalAddressBooks = new List<int>() {10420, 10421, 10422, 10423, 10424, 10425, 10426, 10427, 10428, 10429,
                                                                                           10440, 10441, 10442, 10443, 10444, 10445, 10446};

        /// <summary>
        /// List of External Address Book without header
        /// </summary>
        public static readonly List<int> _faxServerExternalAddressBooksWithoutHeaders = new List<int>() {10421, 10422, 10423, 10424, 10425, 10426, 10427, 10428, 10429,
                                                                                           10440, 10441, 10443, 10444, 10445, 10446};
        #endregion

        #region Media Type List
        /// <summary>
        /// Growth Media Type Properties
        /// </summary>
        public static readonly List<int> _mediaTypeProperties = new List<int>() { 5500, 5501, 5503 };

		/// <summary>
		/// Input Media Type Properties
		/// </summary>
		public static readonly List<int> _inputMediaTypeProperties = new List<int> { 5400, 5401, 5402, 5403, 5404, 6782, 6783, 5425 };
        #endregion Media Type List


		/// <summary>
		/// Sanitization schedule settings
		/// </summary>
		public static readonly List<int> _sanitizationSchedule = new List<int>(){ 60046, 60047, 60048, 60049};

        #region Hash, certificate auto verification and tls version properties
        /// <summary>
        /// Twenty ids. As an array this keeps a fixed order and index, and a membership test needs
        /// a linear scan such as Array.IndexOf or Enumerable.Contains from the imported
        /// System.Linq. Elements can still be reassigned in place despite readonly.
        /// </summary>
        public static readonly int[] _hashProperties = new int[]{ 60250, 60257, 60260, 60263, 60237, 60243, 60240, 60246, 
                                                                        10207, 10209, 60353, 60276, 60282, 60369,
                                                                        60052, 60601, 60401, 60505, 60421, 60620};

        /// <summary>
        /// Also twenty ids, the same count as _hashProperties, but the two arrays are independent
        /// and nothing in this class pairs them by position.
        /// </summary>
        public static readonly int[] _certificateAutoVerificationProperties = new int[]{60255, 60248, 60258, 60261, 60235, 60241, 60238, 60244, 
																						60351, 60300, 60274, 60272, 60280, 60283, 60599, 60399, 60503, 60419, 60414, 60618};

        /// <summary>
        /// Two ids, kept apart from _hashProperties even though that table holds the neighbouring
        /// 10207 and 10209; a check against one table does not cover the other.
        /// </summary>
        public static readonly int[] _tlsVersionProperties = new int[] { 10206, 10208 };
        #endregion Hash, certificate auto verification and tls version properties

        #region Encryption settings
        /// <summary>
        /// Two ids; the group is a plain list, not a range, so 10202 and 10203 are not members.
        /// </summary>
        public static readonly int[] _encryptionProperties = new int[] { 10201, 10204 };
        #endregion

        #region Backup/Restore
       
        /// <summary>
        /// Single-entry array; keeping it as an array lets it be searched the same way as the other
        /// int[] groups.
        /// </summary>
        public static readonly int[] _backupRestoreProperty = new int[] {60635};
       
        #endregion

		#region Proxy Account Type
		/// <summary>
		/// Three ids, not in numeric order: 60357 comes first, then 60128 and 60129, and any loop
		/// over the array sees them in that order.
		/// </summary>
		public static readonly int[] _proxyAccountTypeProperties = new int[] { 60357, 60128, 60129 };
		#endregion Proxy Account Type

        #region Converted settings
        /// <summary>
        /// Thirty-three ids; every one of them also appears, in the same relative order, in
        /// _duplicateSettings, and an edit to either array is not reflected in the other.
        /// </summary>
        public static readonly int[] _convertedProtocolSettings = new int[] { 507301, 507401, 507601, 507801, 507901, 1000501, 
            1009301, 1013001, 1014001, 1015001, 1016001, 1018001, 1018101, 1023001, 1023201, 1023301, 1023401, 1023501, 
            1023601, 1023701, 1036001, 1037501, 1037601, 1046901, 6000701, 6001001, 6003301, 6003601, 6021801, 6026801, 6055901, 6061201, 6061301};
		#endregion Converted Settings

        #region Duplicate Settings (303475)
        /// <summary>
        /// Thirty-six ids: all of _convertedProtocolSettings plus 6040501, 6040502 and 6070601. The
        /// extra ids break the ascending run (6040501 and 6040502 follow 6055901), so code must not
        /// treat this array as sorted, for example with Array.BinarySearch.
        /// </summary>
        public static readonly int[] _duplicateSettings = new int[] { 507301, 507401, 507601, 507801, 507901, 1000501, 
            1009301, 1013001, 1014001, 1015001, 1016001, 1018001, 1018101, 1023001, 1023201, 1023301, 1023401, 1023501, 
            1023601, 1023701, 1036001, 1037501, 1037601, 1046901, 6000701, 6001001, 6003301, 6003601, 6021801, 6026801, 
            6055901, 6040501, 6040502, 6061201, 6061301, 6070601};
        #endregion Duplicate Settings

        #region Customize Panel
        //Function Key Settings
        public static readonly int[] _customizePanelFunctionKeySettings = new int[] { 30319, 30320, 30321 };

        //Task bar Settings
        public static readonly int[] _customizePanelTaskbarSettingsStandard = new int[] { 30303, 30310, 30305, 30317, 30318, 30309, 30304, 30307, 
            30316, 30306, 30308, 30324, 30323, 60187};

        //For Network PC-Fax
        public static readonly int[] _customizePanelTaskbarSettingsNew = new int[] { 30327, 30328, 30329, 30330 };
        

        //Mapped Task Bar Settings
        public static readonly List<KeyValuePair<int, string>> _customTaskbarValuesStandard = new List<KeyValuePair<int, string>>
        {
            new KeyValuePair<int,string>(30303,"STATUS"), //ExtendedDashboard
            new KeyValuePair<int,string>(30310,"REFERENCE"), //ScanServer
            new KeyValuePair<int,string>(30305,"LANGUAGE"), //GeneralSettings_Panel_Language
            new KeyValuePair<int,string>(30317,"PAPER_CONFIRMATION"), //GeneralSettings_Panel_PaperConfirmation
            new KeyValuePair<int,string>(30318,"WIFI_DIRECT"), //GeneralSettings_Panel_WiFiDirect
            new KeyValuePair<int,string>(30309,"SYSTEM"), //SystemMenu
            new KeyValuePair<int,string>(30304,"HELP"), //PrinterSettings_Panel_DisplayHelp
            new KeyValuePair<int,string>(30307,"PROGRAM"), //DisplayProgram
            new KeyValuePair<int,string>(30306,"ACCESSIBILITY"), //GeneralSettings_Panel_Accessibility
            new KeyValuePair<int,string>(30308,"DIGITAL_NOTE"), //DigitalNote
            new KeyValuePair<int,string>(30316,"PROGRAM"), //PrintMachine
            new KeyValuePair<int,string>(30324,"FAX_RECEPTION_HISTORY"), // FaxReceptionHistory
            new KeyValuePair<int,string>(30323,"FAX_TRANSMISSION_HISTORY"), // FaxTransmissionHistory
            new KeyValuePair<int,string>(60187,"NETWORK_SETTING") // NetworkSetting
        };

        
        #endregion

        #region Custom Paper
        /// <summary>
        /// Custom Paper Size settings.
        /// </summary>
        public static readonly List<int> _customPaperSizeSettings = new List<int> { 60328, 60330, 60331 };

        #region Custom Original Size
        /// <summary>
        /// Custom Original Size Settings
        /// </summary>
        public static readonly List<int> _customOriginalSizeSettings = new List<int> { 60329, 60332, 60333 };
        #endregion

        #region Custom Paper properties
        /// <summary>
        /// Unlike the int tables, these nine ids are strings, in three runs of three with endings
        /// 01, 02 and 03. Comparing them with an int id needs a conversion on one side, and string
        /// matching is exact, so "06028301" would not match "6028301".
        /// </summary>
        public static readonly string[] _pop3CertificateAutoVerification = new string[] { "6028301", "6028302", "6028303", "6028901", "6028902", "6028903", "6044101", "6044102", "6044103" };

        /// <summary>
        /// The Dictionary contaning unboxing of properties 
        /// </summary>
        public static readonly Dictionary<int, Dictionary<string, int>> _customEnableSizeDictionary = new Dictionary<int, Dictionary<string, int>>
        {
            {60328, new Dictionary<string,int>(){ {"X", 60330}, {"Y", 60331} }},
            {60329, new Dictionary<string, int>{ {"X", 60332}, {"Y", 60333} } }
        };
        
        /// <summary>
        /// The dictionary contaning unboxing of properties
        /// </summary>
        public static readonly Dictionary<int,Dictionary<string, int>> _sizeXYSupportedParamDictionary = new Dictionary<int, Dictionary<string,int>>
        {
            {60330, new Dictionary<string,int>(){ {"min", 60334}, {"max", 60335} }},
            {60331, new Dictionary<string,int>(){{"min",60336}, {"max", 60337}}},
            {60332, new Dictionary<string, int>(){{"min", 60338}, {"max", 60339}}},
            {60333, new Dictionary<string, int>(){{"min", 60340}, {"max", 60341}}}
        };
        #endregion
        #endregion

		#region ScanSizeSettings
		/// <summary>
		/// Paper Size Properties with customize size
		/// </summary>
		public static readonly List<int> _paperSizeCustomSettings = new List<int> { 5400, 5405, 5406 };

		/// <summary>
		/// Paper Size Properties with original size
		/// </summary>
		public static readonly List<int> _paperSizeOriginalSettings = new List<int> { 6125, 5407, 5408 };
		#endregion ScanSizeSettings

        #region Input Paper Size With Cassettes Setting
        /// <summary>
        /// get value for input paper with cassette in DeviceValue
        /// PaperConfigID (0: A4, 1: A3), InputPaperSizes, InputMediaTypes, InputCurrentLevels, InputMaxCapacities
        /// </summary>
        public static readonly List<int> _inputPaperSizeWithCassettesProperties = new List<int> { 60584, 5400, 5403, 5404, 5425 };
		#endregion Input Paper Size With Cassettes Setting

        #region NetworkSetting Protocol
        /// <summary>
        /// Twenty-eight entries, unsorted; 10571 appears twice, so a loop over the array visits it
        /// two times and Length counts it twice, while a membership test gives the same answer
        /// either way.
        /// </summary>
        public static readonly int[] _protocolAvailableNetworkSettings = new int[] { 10552, 
                                                                                           10553, 
                                                                                           10571, 
                                                                                           10561, 
                                                                                           10680, 
                                                                                           10571, 
                                                                                           10159, 
                                                                                           10592, 
                                                                                           10593, 
                                                                                           10642, 
                                                                                           10643, 
                                                                                           10670, 
                                                                                           10671, 
                                                                                           10612, 
                                                                                           10613, 
                                                                                           10581, 
                                                                                           10622,
                                                                                           10623,
                                                                                           10361,
                                                                                           10384,
                                                                                           10385,
                                                                                           10644,
                                                                                           60009, 
                                                                                           60012, 
                                                                                           60035, 
                                                                                           60038, 
                                                                                           60614,
                                                                                           60615
                                                                                           };
        #endregion NetworkSetting Protocol

        #region Detection Sensitivity Setting
        //This holds properties translating to full_detection_sensitivity string
        public static readonly int[] _detectionSensitivitySettings = new int[] { 60529, 60530, 60531, 60532, 60533, 60534, 60535, 60536, 60537, 60538, 60539, 60540, 60541, 60542, 
                                                                                    60543, 60544, 60545, 60546, 60547, 60548, 60549 };
        /// <summary>
        /// Pairs the last five detection sensitivity ids (60545 to 60549) with the five registered
        /// image ids in step: 60547 maps to 60710, which _defaultRegisteredImageLabels maps to its
        /// _3 label. The first sixteen ids of _detectionSensitivitySettings (60529 to 60544) have
        /// no entry, so the indexer throws KeyNotFoundException for them; TryGetValue or
        /// ContainsKey avoids that.
        /// </summary>
        public static readonly System.Collections.Generic.IDictionary<int, int> _detectSensitivityRegisteredImageProperties = new System.Collections.Generic.Dictionary<int, int>()
        {
            // registered_image_properties
            {60545, 60708},
            {60546, 60709},
            {60547, 60710},
            {60548, 60711},
            {60549, 60712}
        };

        /// <summary>
        /// Keys are exactly the values of _detectSensitivityRegisteredImageProperties, and each
        /// label ends in the image's position, 1 for 60708 up to 5 for 60712. The trailing comma
        /// after the last entry is allowed in a C# collection initializer.
        /// </summary>
        public static readonly System.Collections.Generic.IDictionary<int, string> _defaultRegisteredImageLabels = new System.Collections.Generic.Dictionary<int, string>()
        {
            {60708, "OPT_DEVICE_SETTINGS_VALUE_REGISTERED_IMAGE_1"},
            {60709, "OPT_DEVICE_SETTINGS_VALUE_REGISTERED_IMAGE_2"},
            {60710, "OPT_DEVICE_SETTINGS_VALUE_REGISTERED_IMAGE_3"},
            {60711, "OPT_DEVICE_SETTINGS_VALUE_REGISTERED_IMAGE_4"},
            {60712, "OPT_DEVICE_SETTINGS_VALUE_REGISTERED_IMAGE_5"},
        };

        /// <summary>
        /// Same five ids in ascending order, so index i here matches label suffix i + 1, for
        /// example index 0 is 60708 with the _1 label. Exposed as IList&lt;int&gt;, which still
        /// allows Add and Remove.
        /// </summary>
        public static readonly System.Collections.Generic.IList<int> _registeredImageProperties = new System.Collections.Generic.List<int>()
        {
            60708,
            60709,
            60710,
            60711,
            60712
        };
        #endregion Detection Sensitivity Setting
    }
}
