/*
 * Turns exceptions raised while talking to a device into the controller's own terms.
 * ConvertException rewraps a failure as a HyPASControllerException whose message is a result key.
 * ExceptionHandler sets the matching error on a fresh HyPasResult from an exception's type or
 * message, so a converted exception is classified by its key. In both methods the checks run in
 * order and the first match wins.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.HyPASController.Exceptions;
using VELRITIX.AccessDevice.HyPASController.Helpers.Extensions;
using VELRITIX.AccessDevice.HyPASController.Models;
using DcException = VELRITIX.AccessDevice.DeviceController.DeviceControllerException;
using DcAuthenticationException = VELRITIX.AccessDevice.DeviceController.DeviceControllerAuthenticationException;

namespace VELRITIX.AccessDevice.HyPASController.Helpers;

internal sealed class Helper
{
    internal const int HyPASIntroducedYear = 2008;

    internal static bool IsDateTimeValidForHyPAS(DateTime dateTime)
    {
        return dateTime.Year >= HyPASIntroducedYear;
    }

    internal static Exception ConvertException(Exception e)
    {
        // Exceptions that are already converted pass through unchanged, so converting twice is
        // harmless.
        if (e is HyPASControllerException) return e;
        // Timeouts are tested before the general WebException case, so they get ab_timeout rather
        // than ab_connectionproblem.
        if (e is WebException ex
            && ex.Status == WebExceptionStatus.Timeout) return new HyPASControllerException("ab_timeout");
        if (e.InnerException is WebException webException
            && webException.Status == WebExceptionStatus.Timeout)
            return new HyPASControllerException("ab_timeout");
        if (e is WebException) return new HyPASControllerException("ab_connectionproblem");
        if (e is IOException) return new HyPASControllerException("ab_connectionproblem");
        if (e is SoapClientException) return new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
        // Device controller errors are told apart only by exact message text, ignoring case, and
        // any other message becomes communication_error.
        if (e is DcException)
        {
            if (string.Compare(e.Message, "timeoutError", StringComparison.OrdinalIgnoreCase) == 0)
                return new HyPASControllerException("ab_connectionproblem");
            if (string.Compare(e.Message, "Authentication failed", StringComparison.OrdinalIgnoreCase) == 0)
                return new HyPASControllerException("auth_fail");
            return new HyPASControllerException("communication_error");
        }

        return new HyPASControllerException("hypas_result_failed_to_send_data_with_https");
    }

    internal static HyPasResult ExceptionHandler(Exception e)
    {
        var result = new HyPasResult {Result = Result.NO_RESULT, Reason = Reason.NONE};

        // This is tested before the DeviceControllerException check, so an authentication
        // exception that also derives from it still reports an authentication error.
        if (e is DeviceController.DeviceControllerAuthenticationException) //NOTE: Authentication
        {
            result.AuthenticationError();
            return result;
        }

        if (e is DeviceController.DeviceControllerException) //NOTE: Communication
        {
            result.CommunicationError();
            return result;
        }

        // A WebException of any status counts as a timeout here. For example, the ConvertException
        // key ab_timeout becomes a timeout and auth_fail becomes an authentication error, while
        // ab_connectionproblem and communication_error fall through to UnknownError.
        if (e is HTTPSSoapClientException ||
            string.CompareOrdinal(e.Message, "hypas_result_failed_to_send_data_with_https") == 0) //NOTE: HTTPS Error
            result.HttpsError();
        else if (e is WebException ||
                 string.CompareOrdinal(e.Message, "exc_timeout") == 0 || //NOTE: Timeout
                 (e?.InnerException is TaskCanceledException || string.CompareOrdinal(e.Message, "ab_timeout") == 0))
            result.TimeoutError();
        else if (string.CompareOrdinal(e.Message, "auth_fail") == 0) result.AuthenticationError();
        else result.UnknownError();

        return result;
    }
}
