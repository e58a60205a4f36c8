/*
 * Maps Network Groups error codes to their message text through one shared instance. GetInstance
 * builds the catalog on its first call. The private constructor loads the table once, and
 * GetMessage then looks codes up in it. Only the 23 codes from TimeoutError through
 * CannotFindGroup are loaded, so every later code, such as SslDisabled or Ok, yields null.
 */
namespace AuthSettings
{
    using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
    using System.Collections.Generic;

    /// <summary>
    /// This class handles error messages for Network Groups exceptions.
    /// </summary>
    internal class ErrorMessageCatalog
    {
        /// <summary>
        /// An instance of the class.
        /// </summary>
        private static ErrorMessageCatalog instance;

        /// <summary>
        /// A dictionary containing error messages which correspond to error codes.
        /// </summary>
        private readonly Dictionary<NetworkGroupErrorCode, string> messages = new Dictionary<NetworkGroupErrorCode, string>();

        /// <summary>
        /// Prevents a default instance of the <see cref="ErrorMessageCatalog"/> class from being created.
        /// </summary>
        private ErrorMessageCatalog()
        {
            // Each code is added once. Dictionary.Add throws ArgumentException on a repeated key,
            // so a duplicate line here would make the constructor, and with it the first
            // GetInstance call, fail.
            messages.Add(NetworkGroupErrorCode.TimeoutError, Message.TimeoutError);
            messages.Add(NetworkGroupErrorCode.UnexpectedDeviceResponse, Message.UnexpectedDeviceResponse);
            messages.Add(NetworkGroupErrorCode.NetworkGroupNotFound, Message.NetworkGroupNotFound);
            messages.Add(NetworkGroupErrorCode.CannotDeleteOtherGroup, Message.CannotDeleteOtherGroup);
            messages.Add(NetworkGroupErrorCode.OtherGroupAlreadyExists, Message.OtherGroupAlreadyExists);
            // Some texts, like this one, hold a {0} placeholder and are stored unformatted. A
            // caller must fill it: string.Format with 20 gives "The maximum number of 20 groups
            // has been reached."
            messages.Add(NetworkGroupErrorCode.MaxGroupCountHasBeenReached, Message.MaxGroupCountHasBeenReached);
            messages.Add(NetworkGroupErrorCode.GroupWithSpecifiedIdAlreadyExists, Message.GroupWithSpecifiedIdAlreadyExists);
            messages.Add(NetworkGroupErrorCode.CannotReadAuthenticationSettings, Message.CannotReadAuthenticationSettings);
            messages.Add(NetworkGroupErrorCode.NetworkGroupsAreLocked, Message.NetworkGroupsAreLocked);
            messages.Add(NetworkGroupErrorCode.NetworkGroupsNotSupported, Message.NetworkGroupsNotSupported);
            messages.Add(NetworkGroupErrorCode.AuthenticationFailed, Message.AuthenticationFailed);
            messages.Add(NetworkGroupErrorCode.InvalidParameter, Message.InvalidParameter);
            messages.Add(NetworkGroupErrorCode.InvalidCredentialsToAccessNetworkGroups, Message.InvalidCredentialsToAccessNetworkGroups);
            messages.Add(NetworkGroupErrorCode.InvalidCredentialsToAccessAuthenticationSettings, Message.InvalidCredentialsToAccessAuthenticationSettings);
            messages.Add(NetworkGroupErrorCode.InternalError, Message.InternalError);
            messages.Add(NetworkGroupErrorCode.ConnectionProblem, Message.ConnectionProblem);
            messages.Add(NetworkGroupErrorCode.SystemIsBusy, Message.SystemIsBusy);
            messages.Add(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, Message.AuthenticationSettingsNotSupported);
            messages.Add(NetworkGroupErrorCode.ConfigurationFileIsMissed, Message.ConfigurationFileIsMissed);
            messages.Add(NetworkGroupErrorCode.ConfigurationFileWasNotLoaded, Message.ConfigurationFileWasNotLoaded);
            messages.Add(NetworkGroupErrorCode.DeepSleepMode, Message.DeepSleepMode);
            messages.Add(NetworkGroupErrorCode.UnknownError, Message.UnknownError);
            // This is the last entry, so no code declared after CannotFindGroup in
            // NetworkGroupErrorCode has text in the catalog.
            messages.Add(NetworkGroupErrorCode.CannotFindGroup, Message.CannotFindGroup);
        }

        /// <summary>
        /// The method gets an error message corresponding to the specified error code.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <returns>An error message.</returns>
        public string GetMessage(NetworkGroupErrorCode errorCode)
        {
            // Starting from null makes an unloaded code, such as NetworkGroupErrorCode.Ok, return
            // null instead of the KeyNotFoundException the indexer alone would throw.
            string message = null;
            if (messages.ContainsKey(errorCode))
            {
                message = messages[errorCode];
            }

            return message;
        }

        /// <summary>
        /// Gets an instance of the class.
        /// </summary>
        public static ErrorMessageCatalog GetInstance()
        {
            // The catalog is built only when no instance exists yet. Every later call returns that
            // same object with its already-filled table.
            if (instance == null)
            {
                instance = new ErrorMessageCatalog();
            }

            return instance;
        }
    }
}
