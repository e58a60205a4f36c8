/*
 * Shared string constants for operation outcomes: three carry an exc_ prefix and three an
 * OPTIONAL_FUNCTION_REASON_ prefix.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    public static class ResultString
    {
        public const string ResultUnexpected = "exc_unexpected";
        public const string ResultTimeout = "exc_timeout";
        public const string ResultCommunicationError = "exc_communication_error";
        /// <summary>
        /// These names match the Reason members AuthenticationError and
        /// FailedToSendDataWithEnhancedWSDoverSSL.
        /// </summary>
        public const string AuthenticationError = "OPTIONAL_FUNCTION_REASON_AUTH_ERROR";
        public const string UnknownError = "OPTIONAL_FUNCTION_REASON_UNKNOWN";
        public const string FailedToSendDataWithEnhancedWSDoverSSL = "OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL";
    }
}
