using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Values
{
	/// <summary>
	/// Device-side information
	/// </summary>
	public class AccountsDeviceValue
	{
		/// <summary>
		/// Flags default to false and counts to -1, meaning not yet read from the device.
		/// </summary>
		private bool mfpModel = false;
		private int faxPortNum = -1;
		/// <summary>
		/// Defaults to true, unlike the other flags.
		/// </summary>
		private bool japan_Metric = true;
		private bool scanInstalled = false;
		private int accountsNum = -1;
		/// <summary>
		/// The -1 default marks both limits as unknown; callers must check before comparing against
		/// a balance.
		/// </summary>
		private int countLimit_Base = -1;
		private int countLimit_Max = -1;
		/// <summary>
		/// Every mode and setting enum starts at Unknown until device data is loaded.
		/// </summary>
		private accountModes accountMode = accountModes.Unknown;
		private accountModesMain accountModeMain = accountModesMain.Unknown;
		private balancePatterns balancePattern = balancePatterns.Unknown;
		/// <summary>
		/// The four media lists start null, not empty; callers must null-check before enumerating.
		/// </summary>
		private List<string> mediaSizeList;
		private List<string> mediaTypeList;
		private List<string> mediaSize;
		private List<string> mediaType;
		private errorReports errorReport = errorReports.Unknown;
		private errorCancels errorCancel = errorCancels.Unknown;
		private printPermissions printPermission = printPermissions.Unknown;
		private ManagementTypes managementType = ManagementTypes.Unknown;

		/// <summary>
		/// Multifunctionmachine model judgment
		/// </summary>
		public bool MfpModel
		{
			get { return mfpModel; }
			set { mfpModel = value; }
		}

		/// <summary>
		/// Number of machine compatible fax machines
		/// </summary>
		public int FaxPortNum
		{
			get { return faxPortNum; }
			set { faxPortNum = value; }
		}

		/// <summary>
		/// Dimension standard inch/millimeter
		/// </summary>
		public bool Japan_Metric
		{
			get { return japan_Metric; }
			set { japan_Metric = value; }
		}

		/// <summary>
		/// Scanner fitted with
		/// </summary>
		public bool ScanInstalled
		{
			get { return scanInstalled; }
			set { scanInstalled = value; }
		}

		/// <summary>
		/// Total number of users registered
		/// </summary>
		public int AccountsNum
		{
			get { return accountsNum; }
			set { accountsNum = value; }
		}

		/// <summary>
		/// Set balance threshold
		/// </summary>
		public int CountLimit_Base
		{
			get { return countLimit_Base; }
			set { countLimit_Base = value; }
		}

		/// <summary>
		/// The maximum quantity balance registration
		/// </summary>
		public int CountLimit_Max
		{
			get { return countLimit_Max; }
			set { countLimit_Max = value; }
		}

		/// <summary>
		/// Model Account Management
		/// </summary>
		public accountModes AccountMode
		{
			get { return accountMode; }
			set { accountMode = value; }
		}

		/// <summary>
		/// Main mode account management
		/// </summary>
		public accountModesMain AccountModeMain
		{
			get { return accountModeMain; }
			set { accountModeMain = value; }
		}

		/// <summary>
		/// Balance pattern control
		/// </summary>
		public balancePatterns BalancePattern
		{
			get { return balancePattern; }
			set { balancePattern = value; }
		}

		/// <summary>
		/// Premission setting media size list
		/// </summary>
		public List<string> MediaSizeList
		{
			get { return mediaSizeList; }
			set { mediaSizeList = value; }
		}

		/// <summary>
		/// Premission setting  media type list
		/// </summary>
		public List<string> MediaTypeList
		{
			get { return mediaTypeList; }
			set { mediaTypeList = value; }
		}

		/// <summary>
		/// Use allow media size
		/// </summary>
		public List<string> MediaSize
		{
			get { return mediaSize; }
			set { mediaSize = value; }
		}

		/// <summary>
		/// Use allow  media type
		/// </summary>
		public List<string> MediaType
		{
			get { return mediaType; }
			set { mediaType = value; }
		}

		/// <summary>
		/// Error Report
		/// </summary>
		public errorReports ErrorReport
		{
			get { return errorReport; }
			set { errorReport = value; }
		}

		/// <summary>
		/// Error Cancel
		/// </summary>
		public errorCancels ErrorCancel
		{
			get { return errorCancel; }
			set { errorCancel = value; }
		}

		/// <summary>
		/// Print permission
		/// </summary>
		public printPermissions PrintPermission
		{
			get { return printPermission; }
			set { printPermission = value; }
		}
		/// <summary>
		/// Management Types
		/// </summary>
		public ManagementTypes ManagementType
		{
			get { return managementType; }
			set { managementType = value; }
		}
	}
}
