namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions
{
    /// <summary>
    /// Remote settings controller error code
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Unknown error
        /// </summary>
        UnknownError = 0,
        /// <summary>
        /// Internal error in VELRITIX.AccessDevice.RemoteServicesSettingsController
        /// </summary>
        InternalError = 1,
        /// <summary>
        /// Specified model is not supported.
        /// You need to call 'Discover' to get the list of connectable devices.
        /// If the problem is persisting, you could try to call 'Update'.
        /// If the problem is still persisting, that model is not supported and there is nothing we can do about this error.
        /// </summary>
        ModelNotSupported = 2,
        /// <summary>
        /// Authentication is failed, target device may be in authentication management function.
        /// You need to check the authentication management setting on the target device.
        /// </summary>
        AuthenticationFailed = 3,
        /// <summary>
        /// Connecting to target device got timeout error.
        /// You need to call 'Discover' to get the list of connectable devices.
        /// </summary>
        TimeoutExpired = 4,
        /// <summary>
        /// Failed connecting to target device.
        /// Target device or HTTP proxy may be down, or turned off and network is not connectable.
        /// </summary>
        ConnectionProblem = 5,
        /// <summary>
        /// Target device is busy.
        /// It could be because of some operations such as Print Job or Save Job be operating.
        /// You could check the status through printer remote panel.
        /// Or, after detecting 'BUSY' status, it suspends the process until it back to 'READY' status.
        /// </summary>
        SystemIsBusy = 6,
        /// <summary>
        /// Received unexpected response to target device function. 
        /// Response may not be defined or may not be changeable. 
        /// You need to check the target function error with function configuration file.
        /// </summary>
        UnexpectedResponse = 7,
        /// <summary>
        /// Got error getting WSDL connectivity.
        /// It could be because target device is busy or network glitch.
        /// You can check the target device status to run the process again.
        /// </summary>
        WsdlConnectionProblem = 8,
        /// <summary>
        /// Target device does not have capability of the operation.
        /// It is the same error as UnexpectedResponse error but does not depend
        /// on target device configuration.
        /// </summary>
        CapabilityError = 9,
        /// <summary>
        /// Target device is in deep sleep.
        /// Please check the device status to make sure it is in normal sleep mode.
        /// </summary>
        DeepSleepError = 10,
        /// <summary>
        /// Target device failed in individual operation.
        /// </summary>
        IndividualError = 11,
        /// <summary>
        /// Argument passed to Session funtion has invalid value.
        /// Please check the arguments of Session methods.
        /// </summary>
        InvalidDataType = 12,
        /// <summary>
        /// Value 13; the number must stay fixed because each code is numbered explicitly and
        /// callers may store or compare these numbers.
        /// </summary>
        NotInstalled = 13,
        /// <summary>
        /// The target cannot be changed with Set.
        /// </summary>
        ReadonlyError = 14,
        /// <summary>
        /// Proxy setting can not be got
        /// </summary>
        CanNotGetProxySetting = 15,
        // Members 107's worker maps to operation statuses; the controller throws none of them.
        OperationFailed = 9602,
        AuthenticationParameterWrong = 9603,
        NotImplemented = 9604,
        AuthenticationAccountLocked = 9605,
        AccessDenied = 9606,
        DateAndTimeSettingError = 9607,
        NetworkSettingError = 9608,
        OtherSettingsError = 9609,
        DeviceInformationRequestError = 9610,
        CertificateError = 9611,
        ProxySettingError = 9612,
    }
}
