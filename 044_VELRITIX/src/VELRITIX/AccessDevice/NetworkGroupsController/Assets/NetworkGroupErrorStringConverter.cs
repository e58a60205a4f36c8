/*
 * Maps each NetworkGroupErrorCode to a user-facing English message through one shared, lazily
 * built instance. The constructor fills a dictionary once, and callers read a message with Get.
 * Get returns the raw template, so for templates that contain {0} the caller must run
 * string.Format with a model name, count, ID or path.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Assets {
  class NetworkGroupErrorStringConverter {

    #region Singleton pattern

    static NetworkGroupErrorStringConverter instance;

    #endregion

    /// <summary>
    /// Keys must be unique. Dictionary.Add throws ArgumentException on a repeated key, so adding a
    /// second entry for any code here would make the constructor fail, and with it the first read
    /// of Instance.
    /// </summary>
    readonly Dictionary<NetworkGroupErrorCode, string> _map = new Dictionary<NetworkGroupErrorCode, string>();

    private NetworkGroupErrorStringConverter() {
      _map.Add(NetworkGroupErrorCode.TimeoutError, "No response from device. Timeout expired.");
      _map.Add(NetworkGroupErrorCode.UnexpectedDeviceResponse, "Unexpected response from the device.");
      _map.Add(NetworkGroupErrorCode.NetworkGroupNotFound, "Cannot find group. Please reload group list.");
      _map.Add(NetworkGroupErrorCode.CannotDeleteOtherGroup, "Cannot delete 'Other' group.");
      _map.Add(NetworkGroupErrorCode.OtherGroupAlreadyExists, "Cannot add group. 'Other' group already exists.");
      _map.Add(NetworkGroupErrorCode.MaxGroupCountHasBeenReached, "The maximum number of {0} groups has been reached.");
      _map.Add(NetworkGroupErrorCode.GroupWithSpecifiedIdAlreadyExists, "Cannot add group. Group with '{0}' ID already exists.");
      _map.Add(NetworkGroupErrorCode.CannotReadAuthenticationSettings, "Cannot read Authentication Settings. Unexpected response from the device.");
      _map.Add(NetworkGroupErrorCode.NetworkGroupsAreLocked, "Network Groups on the device are being modified now by another user. Please try again later.");
      _map.Add(NetworkGroupErrorCode.NetworkGroupsNotSupported, "Device {0} does not support Network Groups.");
      _map.Add(NetworkGroupErrorCode.AuthenticationFailed, "Authentication failed. Verify the User list user name and password in Communication Settings and try again.");
      _map.Add(NetworkGroupErrorCode.InvalidParameter, "Invalid parameter for {0}.");
      _map.Add(NetworkGroupErrorCode.InvalidCredentialsToAccessNetworkGroups, "Invalid credentials. Cannot unlock Network Groups using these credentials.");
      _map.Add(NetworkGroupErrorCode.InvalidCredentialsToAccessAuthenticationSettings, "Invalid credentials. Cannot work with Authentication Settings using these credentials.");
      _map.Add(NetworkGroupErrorCode.InternalError, "Internal error.");
      _map.Add(NetworkGroupErrorCode.ConnectionProblem, "Connection problem.");
      _map.Add(NetworkGroupErrorCode.SystemIsBusy, "System is busy.");
      _map.Add(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, "Device {0} does not support Authentication Settings.");
      _map.Add(NetworkGroupErrorCode.ConfigurationFileIsMissed, "Configuration file is missed by location '{0}'.");
      _map.Add(NetworkGroupErrorCode.ConfigurationFileWasNotLoaded, "Configuration file was not loaded.");
      _map.Add(NetworkGroupErrorCode.DeepSleepMode, "Device is in deep sleep mode.Access after a certain period of time.");
      _map.Add(NetworkGroupErrorCode.UnknownError , "Unknown error.");
      _map.Add(NetworkGroupErrorCode.CannotFindGroup, "Cannot find group {0}");
    }

    /// <summary>
    /// Returns null, not an exception, for a code with no entry. For example,
    /// Get(NetworkGroupErrorCode.MaxGroupCountHasBeenReached) returns the template with {0}
    /// unfilled. A caller formatting it with 20 gets "The maximum number of 20 groups has been
    /// reached."
    /// </summary>
    public string Get( NetworkGroupErrorCode code ) {
      string retval = null;
      if (_map.ContainsKey(code)) {
        retval = _map[code];
      }
      return retval;
    }

    /// <summary>
    /// The instance is built on first read and reused after that, so every caller shares the same
    /// dictionary.
    /// </summary>
    public static NetworkGroupErrorStringConverter Instance {
      get {
        if (instance == null) {
          instance = new NetworkGroupErrorStringConverter();
        }
        return instance;
      }
    }

  }
}
