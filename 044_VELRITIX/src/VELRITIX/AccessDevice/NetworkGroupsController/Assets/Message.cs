/*
 * Holds the English texts for Network Groups errors as compile-time constants, which
 * ErrorMessageCatalog pairs with the NetworkGroupErrorCode members of the same names. Being const,
 * these values are embedded into referencing assemblies at build time, so a changed text only
 * reaches those assemblies once they are rebuilt.
 */
namespace VELRITIX.AccessDevice.NetworkGroupsController.Assets
{
    /// <summary>
    /// This class contains error messages for Network Groups exceptions.
    /// </summary>
    public static class Message
    {
        public const string TimeoutError = "No response from device. Timeout expired.";

        public const string UnexpectedDeviceResponse = "Unexpected response from the device.";

        public const string NetworkGroupNotFound = "Cannot find group. Please reload group list.";

        public const string CannotDeleteOtherGroup = "Cannot delete 'Other' group.";

        public const string OtherGroupAlreadyExists = "Cannot add group. 'Other' group already exists.";

        /// <summary>
        /// Takes one format argument for the count: formatting with 20 yields "The maximum number
        /// of 20 groups has been reached."
        /// </summary>
        public const string MaxGroupCountHasBeenReached = "The maximum number of {0} groups has been reached.";

        /// <summary>
        /// Formatted with a group ID, for example 5, this gives "Cannot add group. Group with '5'
        /// ID already exists."
        /// </summary>
        public const string GroupWithSpecifiedIdAlreadyExists = "Cannot add group. Group with '{0}' ID already exists.";

        public const string CannotReadAuthenticationSettings = "Cannot read Authentication Settings. Unexpected response from the device.";

        public const string UnknownError = "Unknown error.";

        public const string NetworkGroupsAreLocked = "Network Groups on the device are being modified now by another user. Please try again later.";

        /// <summary>
        /// {0} receives whatever device text the caller passes to string.Format.
        /// </summary>
        public const string NetworkGroupsNotSupported = "Device {0} does not support Network Groups.";

        public const string AuthenticationFailed = "Authentication failed. Verify the User list user name and password in Communication Settings and try again.";

        public const string InvalidParameter = "Invalid parameter for {0}.";

        public const string InvalidCredentialsToAccessNetworkGroups = "Invalid credentials. Cannot unlock Network Groups using these credentials.";

        public const string InvalidCredentialsToAccessAuthenticationSettings = "Invalid credentials. Cannot work with Authentication Settings using these credentials.";

        public const string InternalError = "Internal error.";

        public const string ConnectionProblem = "Connection problem.";

        public const string SystemIsBusy = "System is busy.";

        public const string AuthenticationSettingsNotSupported = "Device {0} does not support Authentication Settings.";

        /// <summary>
        /// {0} is replaced by the file location passed when formatting.
        /// </summary>
        public const string ConfigurationFileIsMissed = "Configuration file is missed by location '{0}'.";

        public const string ConfigurationFileWasNotLoaded = "Configuration file was not loaded.";

        public const string DeepSleepMode = "Device is in deep sleep mode.Access after a certain period of time.";

        /// <summary>
        /// Unlike most texts here it has no closing period, so formatting with 3 gives exactly
        /// "Cannot find group 3".
        /// </summary>
        public const string CannotFindGroup = "Cannot find group {0}";
    }
}
