namespace VELRITIX.AccessDevice.HyPASController.Models
{
    /// <summary>
    /// The reason of result in case of failed.
    /// </summary>
    public enum Reason
    {
        /// <summary>
        /// Result is successful, there is no reason.
        /// </summary>
        NONE,
        /// <summary>
        /// Result is failure because authentication was denied.
        /// </summary>
        AUTHENTICATION_ERROR,
        /// <summary>
        /// Result is failure because information of application package was failed to send to printer device.
        /// </summary>
        FAIL_IPPS,
        /// <summary>
        /// Result is failure because device is not ready to process of request.
        /// </summary>
        DEVICE_STATUS_ERROR,
        /// <summary>
        /// Result is failure because of unknown reason.
        /// </summary>
        UNKNOWN,
        /// <summary>
        /// Result is cancelled.
        /// </summary>
        CANCEL,
        /// <summary>
        /// Result is failure because print device is not available any more in waiting time.
        /// </summary>
        TIMEOUT,
        /// <summary>
        /// Result is failure because HyPAS application is not installed on device.
        /// </summary>
        NOT_INSTALLED,
        /// <summary>
        /// Result is failure because of exceeding current limitation of HyPAS application count.
        /// </summary>
        MAX_APPLICATION_REACHED,
        /// <summary>
        /// Result is failure because information of application package was failed to send to printer device using HTTPS protocol.
        /// </summary>
        FAIL_HTTPS,
        /// <summary>
        /// Result is failure because of conflict application category.
        /// </summary>
        CONFLICT_APPLICATION_CATEGORY,
        /// <summary>
        /// Result is failure because application license key is invalid.
        /// </summary>
        INVALID_LICENSE_KEY,
        /// <summary>
        /// Result is failure because mobile application is exceeded install limit.
        /// </summary>
        MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT,
        /// <summary>
        /// Result is failure because of application work memory error.
        /// </summary>
        APPLICATION_WORK_MEMORY_ERROR,
        /// <summary>
        /// Result is failure because HyPAS application package is invalid.
        /// </summary>
        INVALID_PACKAGE_ERROR,
        /// <summary>
        /// Result is failure because trial activation type is not supported.
        /// </summary>
        TRIAL_ACTIVATION_IS_NOT_SUPPORTED,
        /// <summary>
        /// Result is failure because external storage is not installed or attached.
        /// </summary>
        EXTERNAL_STORAGE_IS_NOT_INSTALLED,
        /// <summary>
        /// Result is failure because network cannot communicate.
        /// </summary>
        COMMUNICATION_ERROR,
        /// <summary>
        /// Result is failure because trial is exceeded application count limit.
        /// </summary>
        HYPAS_APPLICATIONTRIALLIMITEXCEEDED,
        /// <summary>
        /// Result is failure because HyPAS application is not supported on whole system.
        /// </summary>
        APPLICATION_TYPE_NOT_SUPPORTED,
        /// <summary>
        /// Result is failure because HyPAS application information package is already installed.
        /// </summary>
        APPLICATION_ALREADY_INSTALLED,
        // The HyPAS worker's (100) names. The first ones are reasons of their own; the last ones
        // are the reasons above under the worker's names, so they share their values.
        BackupFailed,
        RestoreFailed,
        AbConnectionProblem,
        InstallFailed,
        DownloadFailed,
        ActivateFailed,
        UnistallFailed,
        InUse,
        WaitInProgress,
        WaitDisableCanceled,
        WaitActivateCanceled,
        InvalidLicenseException,
        LicenseServerConnection,
        ApplicationInfoPackageVerificationFailed,
        ApplicationInfoPackageNotValid,
        Null = NONE,
        AuthFail = AUTHENTICATION_ERROR,
        AbTimeout = TIMEOUT,
        HypasResultUnknown = UNKNOWN,
        CommunicationError = COMMUNICATION_ERROR
    }
}
