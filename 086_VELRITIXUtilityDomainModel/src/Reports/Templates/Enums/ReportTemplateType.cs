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
		// Members the callers use.
		Ad_settings = 9,
		Counters = 10,
		Custom = 11,
		CustomReport = 12,
		Errors = 13,
		JobUsage = 14,
		MarketingCustomReport = 15,
		Meter = 16,
		Optional = 17,
		OutOfService = 18,
		PartsLife = 19,
		ProductUsage = 20,
		Properties = 21,
		Toner = 22,
		Toners = 23,
		UnsentHelpDeskTickets = 24
	}
}
