using System;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.Reports.Templates.Enums
{
	/// <summary>
	/// The Report Template Type
	/// </summary>
	public enum ReportTemplateType
	{
		/// <summary>
		/// The device counters
		/// </summary>
		DeviceCounters = 1,
		/// <summary>
		/// The device properities
		/// </summary>
		DeviceProperties = 2,
		/// <summary>
		/// The device toners
		/// </summary>
		DeviceToners = 3,
		/// <summary>
		/// The error totals
		/// </summary>
		ErrorTotals = 4,
		/// <summary>
		/// The out of operation
		/// </summary>
		OutOfOperation = 5,
		/// <summary>
		/// The Account Counters
		/// </summary>
		AccountCounters = 6,
		/// <summary>
		/// The Accounts List
		/// </summary>
		AccountsList = 7,
		/// <summary>
		/// The Custom Template
		/// </summary>
		CustomTemplate = 8,
		// Members the callers use. The export worker's (097) names for the types above are their
		// aliases; the rest have numbers of their own.
		Ad_settings = 9,
		Counters = DeviceCounters,
		Custom = CustomTemplate,
		CustomReport = 12,
		Errors = ErrorTotals,
		JobUsage = AccountsList,
		MarketingCustomReport = 15,
		Meter = AccountCounters,
		Optional = 17,
		OutOfService = OutOfOperation,
		PartsLife = 19,
		ProductUsage = 20,
		Properties = DeviceProperties,
		Toner = 22,
		Toners = DeviceToners,
		UnsentHelpDeskTickets = 24
	}
}
