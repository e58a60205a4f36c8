using OBROVIK.Utility.DomainModel.Attributes;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums
{
	/// <summary>
	/// The Report Source type
	/// </summary>
	public enum ReportSourceType
	{
		/// <summary>
		/// Values start at 1, so zero is not a valid source. Each member is labelled by its
		/// localization key.
		/// </summary>
		[LocalizationKey("LBL_REPORTS_DEVICE")]
		Device = 1,
		[LocalizationKey("LBL_REPORTS_VIEW")]
		View = 2,
		[LocalizationKey("LBL_REPORTS_ACCOUNT")]
		Account = 3,
		[LocalizationKey("LBL_REPORTS_ACCOUNT_VIEW")]
		AccountView = 4,
		// Members the callers use. The export worker's (097) names for the sources above are
		// their aliases (its Accounts reads an account view).
		Accounts = AccountView,
		Devices = Device,
		Group = 7,
		SpecialGroup = 8
	}
}
