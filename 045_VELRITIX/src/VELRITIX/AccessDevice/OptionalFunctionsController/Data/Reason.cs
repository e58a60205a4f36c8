/*
 * Reasons an option-kit operation can report, from authentication and licensing failures to
 * device, communication and script errors, plus a few states such as Success and the
 * threaded-processing start and stop markers.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController.Data
{
    public enum Reason
    {
        /// <summary>
        /// None is 0, so a default Reason is None; the rest count up from it, making
        /// CommunicationError 13 and NoLicenseForActivation 27, and inserting a member shifts every
        /// later value.
        /// </summary>
        None = 0,
        AuthenticationError,
        TrialModeNotSupportedError,
        DeviceStatusError,
        Unknown,
        Cancel,
        Timeout,
        NotInstalled,
        FailedToSendDataWithEnhancedWSDoverSSL,
        InvalidLicenseKey,
        NotSupportedError,
        AlreadyActivated,
        NoMoreTrialIsRemained,
        CommunicationError,
        // The reasons below are named by 106's OptionalFunctionUtility; no caller fixes their numbers.
        AuthorizationError,
        InvalidKeyDevice,
        InvalidKodiumPosition,
        KeyExists,
        AuditWriteFailed,
        Success,
        KeyNotFound,
        Failed,
        KodiumConstraintFail,
        ScriptRunFail,
        UnknownFailure,
        ThreadedProcessingStarted,
        ThreadedProcessingStopped,
        NoLicenseForActivation
    };
}
