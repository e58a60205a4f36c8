/*
 * Extension helpers that judge a freshly polled DeviceCountersGateway. IsPolledSuccessfully
 * compares it with a previous snapshot supplied by the caller. It rejects the poll if any nullable
 * long counter lost its value, except counters whose names end in one of the dynamic suffixes.
 * DetectAndLogErrors loads the last stored snapshot for the device from the repository and logs
 * every counter that decreased. It then logs counters that exceed the total they belong to, and it
 * only logs, never rejects. Both walk the gateway's public properties by reflection, so new long?
 * properties join the comparisons without further code.
 */
using System;
using System.Linq;
using System.Reflection;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.Common.DistinguishableLogging;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Resolved from the container once, when the class is first used, so the container must be
		/// set up before any extension here runs; DetectAndLogErrors calls it through ?. so a null
		/// resolution skips the decrease comparison but not the relation checks.
		/// </summary>
		private static readonly IDeviceDataAccess deviceDailyCountersRepository = IoC.Instance().Get<IDeviceDataAccess>();
		/// <summary>
		/// Matched with a case-sensitive EndsWith by IsDynamicCounterProperty; a counter whose name
		/// ends in one of these may turn null between polls without failing the poll.
		/// </summary>
		private static readonly IEnumerable<string> allowedDynamicCounterSuffixes = new List<string> { "Low", "Middle", "High", "Level1", "Level2", "Level3" };

		/// <summary>
		/// A null result counts as not obtained instead of throwing.
		/// </summary>
		public static bool IsResultObtained(this RequestResult result)
		{
			return result != null && result.IsSuccess();
		}

		public static bool IsPolledSuccessfully(this DeviceCountersGateway counters
			, DeviceCountersGateway previousCounters)
		{
			// With no previous snapshot there is nothing to compare, so the poll counts as
			// successful.
			if (previousCounters != null)
			{
				var logger = IoC.Instance().Get<ILogger<DeviceCountersGateway>>();
				foreach (var counterProperty in typeof(DeviceCountersGateway).GetProperties())
				{
					try
					{
						// Only long? properties are compared; other property types are skipped
						// silently here, whereas DetectAndLogErrors warns about them.
						if (counterProperty.PropertyType == typeof(long?))
						{
							var previousValue = counterProperty.GetValue(previousCounters) as long?;
							var currentValue = counterProperty.GetValue(counters) as long?;

							// Only a value-to-null change fails the poll; a null-to-value change
							// or a decrease passes. Example: previous 120 and current null returns
							// false unless the name ends in a dynamic suffix.
							if (previousValue != null && currentValue == null)
							{
								if (!IsDynamicCounterProperty(counterProperty.Name))
								{
									logger.LogError($"Property {counterProperty.Name} was polled previosly but now is null");
									return false;
								}
							}
						}
					}
					catch (Exception e)
					{
						// A failure reading one property is logged and the loop moves on, so it
						// never fails the poll by itself.
						logger.LogError(e, $"Fail to obtain property {counterProperty.Name}");
					}
				}
			}

			return true;
		}

		public static void DetectAndLogErrors(this DeviceCountersGateway counters, string deviceId)
		{
			// The hashed id goes into this method's own log lines, while the raw id is passed to
			// DistinguishableCounterLogging.
			var deviceIdLog = LogProtector.Hash(deviceId);
			var logger = IoC.Instance().Get<ILogger<DeviceCountersGateway>>();
			logger.LogDebug($"DetectAndLogErrors(): Start detecting counters error for device {deviceIdLog}");

			try
			{
				var lastCounters = deviceDailyCountersRepository?.GetDeviceCountersGateway(deviceId);
				if (lastCounters != null)
				{
					foreach (var counterProperty in typeof(DeviceCountersGateway).GetProperties())
					{
						try
						{
							if (counterProperty.PropertyType == typeof(long?))
							{
								var previousValue = counterProperty.GetValue(lastCounters) as long?;
								var currentValue = counterProperty.GetValue(counters) as long?;

								// GetValueOrDefault turns null into 0, so a counter going from 120
								// to null is logged as a decrease, while null to 50 is not.
								if (previousValue.GetValueOrDefault() > currentValue.GetValueOrDefault())
								{
									logger.DistinguishableCounterLogging(
										deviceId, counterProperty.Name,
										previousValue, currentValue,
										"Counter become lower than previously");
								}
							}
							else
							{
								// Logged on every call for each property whose type is not long?,
								// because the type is checked again on each run.
								logger.LogWarning($"DetectAndLogErrors(): {counterProperty.Name} counter has the type that is not added to comparison yet. Device {deviceIdLog}");
							}
						}
						catch (Exception)
						{
							// The values are unknown after an exception, so nulls are logged in
							// their place.
							logger.DistinguishableCounterLogging(
								deviceId, counterProperty.Name, null, null,
								"Exception occurred during comparing current value with previous value");
						}
					}
				}

				// start check for unreliable counters
				// TotalTotal can't be nullable or 0
				if (counters.TotalTotal.GetValueOrDefault() == 0)
				{
					logger.DistinguishableCounterLogging(
						deviceId, "TotalTotal", null, null,
						"TotalTotal == 0");
				}

				// detect incorrect counters relation
				if (counters.TotalTotal != null)
				{
					// Lifted comparisons on long? yield false when either side is null, so a
					// missing part counter is never reported; e.g. TotalPrintedPagesResult 500
					// against TotalTotal 400 is logged.
					if (counters.TotalPrintedPagesResult > counters.TotalTotal)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "TotalPrintedPagesResult", null, null,
							$"TotalPrintedPagesResult ({counters.TotalPrintedPagesResult}) > TotalTotal ({counters.TotalTotal})");
					}

					if (counters.TotalCopierPagesResult > counters.TotalTotal)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "TotalCopierPagesResult", null, null,
							$"TotalCopierPagesResult ({counters.TotalCopierPagesResult}) > TotalTotal ({counters.TotalTotal})");
					}

					if (counters.FaxTotal > counters.TotalTotal)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "FaxTotal", null, null,
							$"FaxTotal ({counters.FaxTotal}) > TotalTotal ({counters.TotalTotal})");
					}
				}

				// The same part-versus-total rule is applied to the black-and-white parts, then
				// the black-and-white total itself is checked against TotalTotal.
				if (counters.TotalBlackWhiteResult != null)
				{
					if (counters.PrinterBlackAndWhite > counters.TotalBlackWhiteResult)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "PrinterBlackAndWhite", null, null,
							$"PrinterBlackAndWhite ({counters.PrinterBlackAndWhite}) > TotalBlackWhiteResult ({counters.TotalBlackWhiteResult})");
					}
					if (counters.CopierBlackAndWhite > counters.TotalBlackWhiteResult)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "CopierBlackAndWhite", null, null,
							$"CopierBlackAndWhite ({counters.CopierBlackAndWhite}) > TotalBlackWhiteResult ({counters.TotalBlackWhiteResult})");
					}
					if (counters.FaxBlackAndWhite > counters.TotalBlackWhiteResult)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "FaxBlackAndWhite", null, null,
							$"FaxBlackAndWhite ({counters.FaxBlackAndWhite} > TotalBlackWhiteResult {counters.TotalBlackWhiteResult})");
					}
					if (counters.TotalTotal != null)
					{
						if (counters.TotalBlackWhiteResult > counters.TotalTotal)
						{
							logger.DistinguishableCounterLogging(
								deviceId, "TotalBlackWhiteResult", null, null,
								$"TotalBlackWhiteResult ({counters.TotalBlackWhiteResult}) > TotalTotal ({counters.TotalTotal})");
						}
					}
				}

				// Each mode's black-and-white count must not exceed that mode's overall count.
				if (counters.TotalPrintedPagesResult != null &&
				    counters.PrinterBlackAndWhite > counters.TotalPrintedPagesResult)
				{
					logger.DistinguishableCounterLogging(
						deviceId, "PrinterBlackAndWhite", null, null,
						$"PrinterBlackAndWhite ({counters.PrinterBlackAndWhite}) > TotalPrintedPagesResult ({counters.TotalPrintedPagesResult})");
				}

				if (counters.TotalCopierPagesResult != null &&
				    counters.CopierBlackAndWhite > counters.TotalCopierPagesResult)
				{
					logger.DistinguishableCounterLogging(
						deviceId, "CopierBlackAndWhite", null, null,
						$"CopierBlackAndWhite ({counters.CopierBlackAndWhite}) > TotalCopierPagesResult ({counters.TotalCopierPagesResult})");
				}

				if (counters.FaxTotal != null &&
				    counters.FaxBlackAndWhite > counters.FaxTotal)
				{
					logger.DistinguishableCounterLogging(
						deviceId, "FaxBlackAndWhite", null, null,
						$"FaxBlackAndWhite ({counters.FaxBlackAndWhite}) > FaxTotal ({counters.FaxTotal})");
				}

				// Colour counters follow the black-and-white pattern, without a fax part.
				if (counters.TotalFullColorResult != null)
				{
					if (counters.PrinterFullColor > counters.TotalFullColorResult)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "PrinterFullColor", null, null,
							$"PrinterFullColor ({counters.PrinterFullColor}) > TotalFullColorResult ({counters.TotalFullColorResult})");
					}
					if (counters.CopierFullColor > counters.TotalFullColorResult)
					{
						logger.DistinguishableCounterLogging(
							deviceId, "CopierFullColor", null, null,
							$"CopierFullColor ({counters.CopierFullColor}) > TotalFullColorResult ({counters.TotalFullColorResult})");
					}
				}

				if (counters.TotalTotal != null &&
				    counters.TotalFullColorResult > counters.TotalTotal)
				{
					logger.DistinguishableCounterLogging(
						deviceId, "TotalFullColorResult", null, null,
						$"TotalFullColorResult ({counters.TotalFullColorResult}) > TotalTotal ({counters.TotalTotal})");
				}

				if (counters.TotalPrintedPagesResult != null &&
				    counters.PrinterFullColor > counters.TotalPrintedPagesResult)
				{
					logger.DistinguishableCounterLogging(
						deviceId, "PrinterFullColor", null, null,
						$"PrinterFullColor ({counters.PrinterFullColor}) > TotalPrintedPagesResult ({counters.TotalPrintedPagesResult})");
				}

				if (counters.TotalCopierPagesResult != null &&
				    counters.CopierFullColor > counters.TotalCopierPagesResult)
				{
					logger.DistinguishableCounterLogging(
						deviceId, "CopierFullColor", null, null,
						$"CopierFullColor ({counters.CopierFullColor}) > TotalCopierPagesResult ({counters.TotalCopierPagesResult})");
				}
			}
			catch (Exception e)
			{
				// Any failure, including a repository error or a null counters argument, is logged
				// and swallowed so the caller is not interrupted.
				logger.LogError(e, $"DetectAndLogErrors(): Error occurred during checking device counters for errors. Device {deviceIdLog}");
			}
		}
		private static bool IsDynamicCounterProperty(string propertyName)
		{
			// A null name never matches; otherwise true when the name ends in any listed suffix,
			// e.g. a name ending in Level2.
			return allowedDynamicCounterSuffixes.Any(suffix => propertyName?.EndsWith(suffix) ?? false);
		}
	}
}
