/*
 * Translates optional-function failures into OperationStatusInfo values for the worker. Exception
 * messages are matched by their exact text, and controller results are matched by their Reason
 * value, each with Failed as the fallback. A small text helper replaces substrings and passes null
 * or blank input through unchanged.
 */
using System;
using VELRITIX.AccessDevice.OptionalFunctionsController.Data;
using VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.OptionalFunctions.Service.Helpers;
public sealed class OptionalFunctionUtility
{
    public static string Replace(string text, string oldValue, string newValue)
    {
        // Null, empty or whitespace-only text is returned as is, so callers may pass null without
        // a check; oldValue goes straight to Contains and Replace, so it must be a non-null,
        // non-empty string.
        if (string.IsNullOrWhiteSpace(text))
            return text;

        if (text.Contains(oldValue))
            text = text.Replace(oldValue, newValue);

        return text;
    }

    public static OperationStatusInfo LocolizeException(OptionalFunctionException e)
    {
        // The match is on exact message text and is case-sensitive. Both timeout messages give
        // SocketTimeout, and any other message, including a listed one in different casing, falls
        // to Failed.
        switch (((Exception)e).Message)
        {
            case "OPTIONAL_FUNCTION_REASON_AUTH_ERROR":
                return OperationStatusInfo.ScriptLoginFailed;
            case "OPTIONAL_FUNCTION_REASON_UNKNOWN":
                return OperationStatusInfo.Failed;
            case "ab_timeout":
                return OperationStatusInfo.SocketTimeout;
            case "ab_connectionproblem":
                return OperationStatusInfo.SocketProblem;
            case "OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL":
                return OperationStatusInfo.EnhancedWsdOverSslSocketProblem;
            case "exc_unexpected":
                return OperationStatusInfo.FailedCreateConnectionWithTargetDevice;
            case "exc_timeout":
                return OperationStatusInfo.SocketTimeout;
            case "exc_communication_error":
                return OperationStatusInfo.OperationCancelled;
            default:
                return OperationStatusInfo.Failed;
        }
    }

    public static OperationStatusInfo GetLocalizedStringReasonByCode(ResultObject code)
    {
        // Delegates to the Reason overload, so both overloads give the same status for the same
        // reason; code must not be null.
        return GetLocalizedStringReasonByCode(code.Reason);
    }

    public static OperationStatusInfo GetLocalizedStringReasonByCode(Reason code)
    {
        // Several reasons share one status: Failed, UnknownFailure and any unlisted value all give
        // Failed. Only Success gives Successfully, which is the one status Util's result builders
        // count as success.
        switch (code)
        {
            case Reason.AuthorizationError:
                return OperationStatusInfo.ScriptLoginFailed;
            case Reason.InvalidKeyDevice:
                return OperationStatusInfo.OptionalFunctionInvalidKeyForDevice;
            case Reason.InvalidKodiumPosition:
                return OperationStatusInfo.OptionalFunctionInvalidKodiumPosition;
            case Reason.KeyExists:
                return OperationStatusInfo.OptionalFunctionKeyExists;
            case Reason.AuditWriteFailed:
                return OperationStatusInfo.OptionalFunctionAuditWriteFail;
            case Reason.Success:
                return OperationStatusInfo.Successfully;
            case Reason.KeyNotFound:
                return OperationStatusInfo.SocketTimeout;
            case Reason.Failed:
                return OperationStatusInfo.Failed;
            case Reason.KodiumConstraintFail:
                return OperationStatusInfo.EnhancedWsdOverSslSocketProblem;
            case Reason.ScriptRunFail:
                return OperationStatusInfo.OptionalFunctionScriptRunFail;
            case Reason.UnknownFailure:
                return OperationStatusInfo.Failed;
            case Reason.ThreadedProcessingStarted:
                return OperationStatusInfo.OptionalFunctionThreadedProcessingStarted;
            case Reason.ThreadedProcessingStopped:
                return OperationStatusInfo.OptionalFunctionThreadedProcessingStopped;
            case Reason.NoLicenseForActivation:
                return OperationStatusInfo.OperationCancelled;
            default:
                return OperationStatusInfo.Failed;
        }
    }
}
