namespace VELRITIX.AccessDevice.NetworkGroupsController.Assets
{
    /// <summary>
    /// Provides error codes to for Network Groups exceptions.
    /// </summary>
    public enum NetworkGroupErrorCode
    {
        /// <summary>
        /// No response from device. Timeout expired.
        /// </summary>
        TimeoutError,

        /// <summary>
        /// Unexpected response from the device.
        /// </summary>
        UnexpectedDeviceResponse,

        /// <summary>
        /// Cannot find group. Please reload group list.
        /// </summary>
        NetworkGroupNotFound,

        /// <summary>
        /// Cannot delete 'Other' group.
        /// </summary>
        CannotDeleteOtherGroup,

        /// <summary>
        /// Cannot add group. 'Other' group already exists.
        /// </summary>
        OtherGroupAlreadyExists,

        /// <summary>
        /// The maximum number of {0} groups has been reached..
        /// </summary>
        MaxGroupCountHasBeenReached,

        /// <summary>
        /// Cannot add group. Group with '{0}' ID already exists.
        /// </summary>
        GroupWithSpecifiedIdAlreadyExists,

        /// <summary>
        /// Cannot read Authentication Settings. Unexpected response from the device.
        /// </summary>
        CannotReadAuthenticationSettings,

        /// <summary>
        /// Network Groups on the device are being modified now by another user. Please try again later.
        /// </summary>
        NetworkGroupsAreLocked,

        /// <summary>
        /// Device {0} does not support Network Groups.
        /// </summary>
        NetworkGroupsNotSupported,

        /// <summary>
        /// Authentication failed. Verify the User list user name and password in Communication Settings and try again.
        /// </summary>
        AuthenticationFailed,

        /// <summary>
        /// Invalid parameter for {0}.
        /// </summary>
        InvalidParameter,

        /// <summary>
        /// Invalid credentials. Cannot unlock Network Groups using these credentials.
        /// </summary>
        InvalidCredentialsToAccessNetworkGroups,

        /// <summary>
        /// Invalid credentials. Cannot work with Authentication Settings using these credentials.
        /// </summary>
        InvalidCredentialsToAccessAuthenticationSettings,

        /// <summary>
        /// Internal error.
        /// </summary>
        InternalError,

        /// <summary>
        /// Connection problem.
        /// </summary>
        ConnectionProblem,

        /// <summary>
        /// System is busy.
        /// </summary>
        SystemIsBusy,

        /// <summary>
        /// Device {0} does not support Authentication Settings.
        /// </summary>
        AuthenticationSettingsNotSupported,

        /// <summary>
        /// Configuration file is missed by location '{0}'.
        /// </summary>
        ConfigurationFileIsMissed,

        /// <summary>
        /// Configuration file was not loaded.
        /// </summary>
        ConfigurationFileWasNotLoaded,

        /// <summary>
        /// Device is in deep sleep mode.Access after a certain period of time.
        /// </summary>
        DeepSleepMode,

        /// <summary>
        /// Unknown error.
        /// </summary>
        UnknownError,

        /// <summary>
        /// Cannot find group {0}
        /// </summary>
        CannotFindGroup,

        /// <summary>
        /// This is the only code with no summary and no text in Message, so ErrorMessageCatalog
        /// returns null for it.
        /// </summary>
        SslDisabled,
        Ok,
        ArgumentNull,
        CannotCreateNetworkGroup,
        CannotModifyNetworkGroup,
        CannotDeleteNetworkGroup,
        CannotGetUserNetworkGroups,
        CannotCreateAccessSchedules,
        CannotModifyAccessSchedules,
        CannotDeleteAccessSchedules,
        CannotCreateSchedules,
        CannotModifySchedule,
        CannotDeleteSchedule,
        CannotPutUserInNetworkGroup,
        NotAnonymousError,
        DeviceGeneralError,
        NgrFull,
        ScheduleInUseError,
        ScheduleContainsErrorInPeriods,
        NetworkGroupInUse,
        NetworkGroupsDisabled,
        ModelUnsupported,
        ErrorGetGroupList,
        ErrorGetGroupSetting,
        ErrorGetGroupListForNewMfp,
        ErrorGetGroupSettingForNewMfp,
        ErrorGetGroupCount,
        ErrorGetGroupNameType,
        ErrorGetGroupNumberInfo,
        ErrorGetGroupType,
        ErrorGetGroupRegistration,
        ErrorGetGroupAccessList,
        ErrorSetGroup,
        ErrorRemoveGroup,
        ErrorCopyGroup,
        ErrorLogout,
        ErrorLogin,
        ErrorSendNoteRequest,
        ErrorCommunicateWithDevice,
        ErrorCommunicateStopTimeWithDevice,
        ErrorNewMfpIsAlreadyExisted,
        ErrorSpecificMFPIsAlreadyExisted,
        ErrorConnect,
        NotApplicable,
        ErrorSupportInstanceDevice
    }
}
