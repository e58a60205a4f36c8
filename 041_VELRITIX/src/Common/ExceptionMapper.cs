/*
 * Translates exceptions raised while talking to a device into either a HyPASControllerException
 * carrying a message key or a HyPasResult code. ToHyPasException tests types in a fixed order:
 * timeouts first, then other web and IO failures, SOAP client errors and device controller errors,
 * with the HTTPS send-failure key as the fallback. ToHyPasResult reads both exception types and
 * message keys. The ab_timeout, auth_fail and HTTPS keys therefore map back to their matching
 * error, while other keys end in UnknownError.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.HyPASController.Exceptions;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Common
{
	internal sealed class ExceptionMapper
	{
		internal const int MinSupportedYear = 2008;

		/// <summary>
		/// The check compares against the literal 2008, so changing MinSupportedYear alone does not
		/// change the result.
		/// </summary>
		internal static bool IsYearSupported(DateTime date)
		{
			return date.Year >= 2008;
		}

		internal static Exception ToHyPasException(Exception ex)
		{
			// An exception that is already mapped passes through unchanged, so mapping twice gives
			// the same exception.
			if (ex is HyPASControllerException)
			{
				return ex;
			}
			if (ex is WebException && ((WebException)ex).Status == WebExceptionStatus.Timeout)
			{
				return new HyPASControllerException("ab_timeout");
			}
			// A timeout wrapped exactly one level deep is caught here. Deeper nesting falls
			// through to the later checks.
			if (ex.InnerException is WebException && ((WebException)ex.InnerException).Status == WebExceptionStatus.Timeout)
			{
				return new HyPASControllerException("ab_timeout");
			}
			// This must follow the timeout checks: any WebException that gets here is a
			// non-timeout failure.
			if (ex is WebException)
			{
				return new HyPASControllerException("ab_connectionproblem");
			}
			if (ex is IOException)
			{
				return new HyPASControllerException("ab_connectionproblem");
			}
			if (ex is SoapClientException)
			{
				return new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
			}
			if (ex is DeviceControllerException)
			{
				// Both message comparisons ignore case. Any other device controller message maps
				// to communication_error.
				if (string.Compare(ex.Message, "timeoutError", StringComparison.OrdinalIgnoreCase) == 0)
				{
					return new HyPASControllerException("ab_connectionproblem");
				}
				if (string.Compare(ex.Message, "Authentication failed", StringComparison.OrdinalIgnoreCase) == 0)
				{
					return new HyPASControllerException("auth_fail");
				}
				return new HyPASControllerException("communication_error");
			}
			return new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
		}

		internal static HyPasResult ToHyPasResult(Exception ex)
		{
			HyPasResult hyPasResult = new HyPasResult
			{
				Result = Result.NO_RESULT,
				Reason = Reason.NONE
			};
			// The branches are checked in order, so an exception matching both a type test and a
			// message key gets the first matching result.
			if (ex is DeviceControllerAuthenticationException)
			{
				hyPasResult.AuthenticationError();
			}
			else if (ex is DeviceControllerException)
			{
				hyPasResult.CommunicationError();
			}
			else if (ex is HTTPSSoapClientException || string.CompareOrdinal(ex.Message, "hypas_result_failed_to_send_data_with_https") == 0)
			{
				hyPasResult.HttpsError();
			}
			else if (ex is WebException || string.CompareOrdinal(ex.Message, "exc_timeout") == 0)
			{
				hyPasResult.TimeoutError();
			}
			else if (ex?.InnerException is TaskCanceledException || string.CompareOrdinal(ex.Message, "ab_timeout") == 0)
			{
				hyPasResult.TimeoutError();
			}
			else if (string.CompareOrdinal(ex.Message, "auth_fail") == 0)
			{
				hyPasResult.AuthenticationError();
			}
			else
			{
				hyPasResult.UnknownError();
			}
			return hyPasResult;
		}
	}
}
