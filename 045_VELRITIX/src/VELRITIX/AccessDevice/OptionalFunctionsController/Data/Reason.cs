namespace VELRITIX.AccessDevice.OptionalFunctionsController.Data
{
    /// <summary>
    /// None is zero, so a default value means no failure reason; later members take their values
    /// from their order.
    /// </summary>
    public enum Reason
    {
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
        CommunicationError
    };
}
