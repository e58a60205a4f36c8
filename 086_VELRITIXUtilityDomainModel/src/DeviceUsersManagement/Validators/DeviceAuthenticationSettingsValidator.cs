/*
 * Checks device authentication settings one field at a time and returns the message for the first
 * field that fails, or null when all pass or the settings object itself is null. The port is
 * checked first, then the LDAP port, the search timeout and the e-mail length. Because checking
 * stops at the first failure, this order decides which message a caller sees when several fields
 * are wrong.
 */
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators {
	public sealed class DeviceAuthenticationSettingsValidator {

		const int MIN_PORT_NUMBER = 1;
		const int MAX_PORT_NUMBER = 65535;

		const int MIN_TIMEOUT = 5;
		const int MAX_TIMEOUT = 255;

		const int MAX_EMAIL_ADDRESS_LENGTH = 32;

		internal static string CheckDeviceAuthenticationSettings(DeviceAuthenticationSettings target, 
			DeviceAuthenticationSettingsCapabilities capabilities) {

			// A null settings object counts as valid.
			if(target != default(DeviceAuthenticationSettings)) {
				// Unset nullable fields are skipped, so only values that were supplied are
				// range-checked.
				if(target.PortNumber != default(int?) &&
				   !BasicHelper.InRange((int)target.PortNumber, MIN_PORT_NUMBER, MAX_PORT_NUMBER)) {
					return $"Port number is out of range ({MIN_PORT_NUMBER}, {MAX_PORT_NUMBER}).";

				}

				if(target.NetworkUserProperties != null) {
					if(target.NetworkUserProperties.LDAPPortNumber != default(int?) &&
					   !BasicHelper.InRange((int)target.NetworkUserProperties.LDAPPortNumber, MIN_PORT_NUMBER, MAX_PORT_NUMBER)) {
						return $"LDAP Port number is out of range ({MIN_PORT_NUMBER}, {MAX_PORT_NUMBER}).";
					}

					if(target.NetworkUserProperties.SearchTimeout != default(int?) &&
					   !BasicHelper.InRange((int)target.NetworkUserProperties.SearchTimeout, MIN_TIMEOUT, 255)) {
						return $"LDAP search timeout is out of range ({ MIN_TIMEOUT}, { MAX_TIMEOUT}).";
					}

					if(!string.IsNullOrEmpty(target.NetworkUserProperties.EmailAddress)) {
						// A length from the capabilities replaces the default of 32; if any link
						// in that chain is null, 32 applies, so with no capabilities a
						// 40-character address fails.
						var maxLength = capabilities?.NetworkUserPropertiesCapabilities?.EmailAddress?.Length ?? MAX_EMAIL_ADDRESS_LENGTH;
						if(target.NetworkUserProperties.EmailAddress.Length > maxLength) {
							return $"Invalid e-mail address, length greated than {maxLength} characters.";
						}
					}
				}

			}

			// Null means no error was found.
			return default(string);

		}
	}
}
