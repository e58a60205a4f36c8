using System;
using System.Net;
using System.IO;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;

using VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions;
using VELRITIX.AccessDevice.OptionalFunctionsController.Data;

namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// A class which used to convert plugin exception into optional function exception 
    /// and optional function exception to result object.
    /// </summary>
    public sealed class ExceptionConverter
    {
        /// <summary>
        /// The exception message.
        /// </summary>
        /// <param name="e">The thrown exception.</param>
        /// <returns>The exception message.</returns>
        public static string GetExceptionMessage(Exception e)
        {
            // A WebException is checked before its inner exception, so only the outer status
            // decides; any status other than Timeout counts as a connection problem.
            WebException webException = e as WebException;
            if (webException != null)
            {
                if (webException.Status == WebExceptionStatus.Timeout)
                {
                    return "ab_timeout";
                }

                return "ab_connectionproblem";
            }

            // An inner WebException is used only for timeouts; other inner statuses fall through
            // to the type checks below.
            webException = e.InnerException as WebException;
            if (webException != null && 
                webException.Status == WebExceptionStatus.Timeout)
            {
                return "ab_timeout";
            }

            if (e is IOException)
            {
                return "ab_connectionproblem";
            }

            // The HTTPS check must stay before the SoapClientException check if the HTTPS type
            // derives from it, or the SSL reason would never be returned.
            if (e is HTTPSSoapClientException)
            {
                return "OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL";
            }

            if (e is SoapClientException)
            {
                return "ab_connectionproblem";
            }

            return "OPTIONAL_FUNCTION_REASON_UNKNOWN";
        }

        /// <summary>
        /// Converts plugin specific exception to optional function specific exception.
        /// </summary>
        /// <param name="e">The plugin exception.</param>
        /// <returns>The optional function exception.</returns>
        public static Exception ConvertException(Exception e)
        {
            // An exception that is already converted is returned as is, so its reason code is not
            // replaced with a guess from its type.
            if (e is OptionalFunctionException)
            {
                return e;
            }

            return new OptionalFunctionException(ExceptionConverter.GetExceptionMessage(e));
        }

        /// <summary>
        /// Converts plugin specific exception to optional function result object.
        /// </summary>
        /// <param name="e">The plugin exception.</param>
        /// <returns>The optional function result object.</returns>
        public static ResultObject ExceptionToResultObject(Exception e)
        {
            ResultObject result = new ResultObject();
            result.SetNone();

            // Results are chosen by matching the message text exactly, so the reason strings
            // thrown elsewhere must stay identical to these.
            if (e is WebException)
            {
                e = ExceptionConverter.ConvertException(e);
            }

            if (string.CompareOrdinal(e.Message, "OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL") == 0)
            {
                result.SetFailEnhancedWSDoverSSL();
            }
            else if (string.CompareOrdinal(e.Message, "exc_timeout") == 0 ||
                string.CompareOrdinal(e.Message, "ab_timeout") == 0)
            {
                result.SetTimeoutError();
            }
            else if (string.CompareOrdinal(e.Message, "OPTIONAL_FUNCTION_REASON_AUTH_ERROR") == 0)
            {
                result.SetAuthenticationError();
            }
            else if (string.CompareOrdinal(e.Message, "exc_communication_error") == 0 ||
                string.CompareOrdinal(e.Message, "ab_connectionproblem") == 0)
            {
                result.SetCommunicationError();
            }
            else
            {
                result.SetUnknown();
            }

            return result;
        }
    }
}
