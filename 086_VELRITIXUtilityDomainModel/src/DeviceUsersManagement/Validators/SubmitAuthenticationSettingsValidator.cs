/*
 * Validates a submitted authentication settings wrapper by passing its
 * DeviceAuthenticationSettings, along with the caller's capabilities, to
 * DeviceAuthenticationSettingsValidator.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators {
	public sealed class SubmitAuthenticationSettingsValidator {
		internal static string Check(SubmitAuthenticationSettings target, DeviceAuthenticationSettingsCapabilities capabilities) {
			string result = default(string);
			// When the inner settings are null the call is skipped and null is returned, which
			// callers read as no error.
			if(target.DeviceAuthenticationSettings != default(DeviceAuthenticationSettings)) {
				result = DeviceAuthenticationSettingsValidator.CheckDeviceAuthenticationSettings(target.DeviceAuthenticationSettings, capabilities);
			}

			return result;
		}
	}
}
