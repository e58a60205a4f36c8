/*
 * Maps each DeviceRegistrationError raised by the device registration layer to the
 * OperationStatusInfo value that the worker returns as the result of an operation. The single
 * static method is a stateless switch. Several related registration and unregistration errors
 * collapse onto one shared status. Others keep separate registration-specific or
 * unregistration-specific statuses. Any value not listed falls through to UnknownError.
 */
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.DeviceRegistration
{
	public static class DeviceRegistrationExceptionConverter
	{
		/// <summary>
		/// Called from the worker service's catch blocks with the Error carried by a
		/// DeviceRegistrationException, so the status it returns replaces the exception as the
		/// operation's outcome.
		/// </summary>
		public static OperationStatusInfo Convert(DeviceRegistrationError error)
		{
			switch (error)
			{
				case DeviceRegistrationError.DeviceIsInRegistrationProcess: 
					return OperationStatusInfo.DeviceIsInRegistrationProcess;
				// The "registered by other manager" error is reported as a device registered on
				// another server.
				case DeviceRegistrationError.DeviceIsRegistedByOtherManager: 
					return OperationStatusInfo.DeviceRegisteredOnAnotherServer;

				// Two different causes share one status here: a device registered on a server
				// without access, and a wrong serial number. A caller cannot tell them apart from
				// the status alone.
				case DeviceRegistrationError.DeviceIsRegisteredOnServerWithoutAccess: 
				case DeviceRegistrationError.WrongSerialNumber: 
					return OperationStatusInfo.DeviceIsNotRegisteredOrNoAccess;

				// A device that already has a master password is reported with the
				// first-registration status, not with a password-named error.
				case DeviceRegistrationError.DeviceHasMasterPassword: 
					return OperationStatusInfo.FirstRegistrationForEnabledDevicePassword;
				case DeviceRegistrationError.DeviceLocked: 
					return OperationStatusInfo.DeviceLocked;
				case DeviceRegistrationError.DeviceMasterPasswordIsEmpty: 
					return OperationStatusInfo.DeviceMasterPasswordIsEmpty;
				// A device that was not registered is reported as DeviceNotResponding. The
				// unregistration counterpart further down keeps its own
				// UnregistrationDeviceWasNotRegistered status.
				case DeviceRegistrationError.DeviceWasNotRegistered: 
					return OperationStatusInfo.DeviceNotResponding;
				case DeviceRegistrationError.ErrorDeviceName: 
					return OperationStatusInfo.ErrorDeviceName;
				// A link-down error maps to the same status whether it came from registration or
				// from unregistration.
				case DeviceRegistrationError.EthernetLinkDown: 
				case DeviceRegistrationError.UnregistrationDeviceEthernetLinkDown:
					return OperationStatusInfo.EthernetLinkDown;
				case DeviceRegistrationError.InternalError: 
					return OperationStatusInfo.InternalError;
				case DeviceRegistrationError.InvalidFirmwareVersion: 
					return OperationStatusInfo.InvalidFirmwareVersion;
				// A generic luminaire manager error is reported as an error in the device
				// response. The service-unavailable and returned-null cases keep their own
				// statuses.
				case DeviceRegistrationError.LuminaireManagerError: 
					return OperationStatusInfo.ErrorDeviceResponse;
				case DeviceRegistrationError.LuminaireManagerServiceNotAvailable: 
					return OperationStatusInfo.LuminaireManagerServiceNotAvailable;
				case DeviceRegistrationError.LuminaireManagerServiceReturnedNull: 
					return OperationStatusInfo.LuminaireManagerServiceReturnedNull;
				case DeviceRegistrationError.NoDevicesFound: 
					return OperationStatusInfo.NoDevicesFound;
				case DeviceRegistrationError.NoSupportedDevices: 
					return OperationStatusInfo.DeviceIsNotSupported;
				case DeviceRegistrationError.ProxyAuthenticationRequired: 
					return OperationStatusInfo.ProxyAuthenticationRequired;
				case DeviceRegistrationError.UserCancelled: 
					return OperationStatusInfo.UserCancelled;
				// A cancelled proxy authentication and a user-cancelled unregistration both become
				// OperationCancelled, while a plain UserCancelled keeps its own UserCancelled
				// status.
				case DeviceRegistrationError.ProxyAutenticationCancelled:
				case DeviceRegistrationError.UnregistrationDeviceUserCancelled:
					return OperationStatusInfo.OperationCancelled;

				// Registration-prefixed errors follow two patterns. Connection failure,
				// authentication failure and timeout share a neutral status with their
				// unregistration counterparts. The rest map to statuses that keep the registration
				// prefix.
				case DeviceRegistrationError.RegistrationDeviceException:
					return OperationStatusInfo.RegistrationDeviceException;
				case DeviceRegistrationError.RegistrationDeviceConnectionFailed:
				case DeviceRegistrationError.UnregistrationDeviceConnectionFailed:
					return OperationStatusInfo.DeviceConnectionFailed;
				case DeviceRegistrationError.RegistrationDeviceErrorDeviceName:
					return OperationStatusInfo.RegistrationDeviceErrorDeviceName;
				case DeviceRegistrationError.RegistrationDeviceAuthenticationFailed:
				case DeviceRegistrationError.UnregistrationDeviceAuthenticationFailed:
					return OperationStatusInfo.DeviceAuthenticationFailed;
				case DeviceRegistrationError.RegistrationDeviceErrorLogInForLCURestart:
					return OperationStatusInfo.RegistrationDeviceErrorLogInForLCURestart;
				case DeviceRegistrationError.RegistrationDeviceInternalError:
					return OperationStatusInfo.RegistrationDeviceInternalError;
				case DeviceRegistrationError.RegistrationDeviceTimeout:
				case DeviceRegistrationError.UnregistrationDeviceTimeout:
					return OperationStatusInfo.DeviceTimeout;
				case DeviceRegistrationError.RegistrationDeviceLuminaireManagerError:
					return OperationStatusInfo.RegistrationDeviceLuminaireManagerError;
				case DeviceRegistrationError.RegistrationDeviceLuminaireManagerServiceNotAvailable:
					return OperationStatusInfo.RegistrationDeviceLuminaireManagerServiceNotAvailable;
				case DeviceRegistrationError.RegistrationDeviceLuminaireManagerServiceReturnedNull:
					return OperationStatusInfo.RegistrationDeviceLuminaireManagerServiceReturnedNull;
				case DeviceRegistrationError.RegistrationDeviceDeviceLocked:
					return OperationStatusInfo.RegistrationDeviceDeviceLocked;

				// Unregistration-prefixed errors without a shared neutral status map one-to-one
				// onto statuses that keep the unregistration prefix.
				case DeviceRegistrationError.UnregistrationDeviceException: 
					return OperationStatusInfo.UnregistrationDeviceException;
				case DeviceRegistrationError.UnregistrationDeviceErrorDeviceName: 
					return OperationStatusInfo.UnregistrationDeviceErrorDeviceName;
				case DeviceRegistrationError.UnregistrationDeviceErrorLogInForLCURestart: 
					return OperationStatusInfo.UnregistrationDeviceErrorLogInForLCURestart;
				case DeviceRegistrationError.UnregistrationDeviceInternalError: 
					return OperationStatusInfo.UnregistrationDeviceInternalError;
				case DeviceRegistrationError.UnregistrationDeviceLuminaireManagerError: 
					return OperationStatusInfo.UnregistrationDeviceLuminaireManagerError;
				case DeviceRegistrationError.UnregistrationDeviceLuminaireManagerServiceNotAvailable: 
					return OperationStatusInfo.UnregistrationDeviceLuminaireManagerServiceNotAvailable;
				case DeviceRegistrationError.UnregistrationDeviceLuminaireManagerServiceReturnedNull: 
					return OperationStatusInfo.UnregistrationDeviceLuminaireManagerServiceReturnedNull;
				case DeviceRegistrationError.UnregistrationDeviceDeviceLocked: 
					return OperationStatusInfo.UnregistrationDeviceDeviceLocked;
				case DeviceRegistrationError.UnregistrationDeviceInvalidFirmwareVersion:
					return OperationStatusInfo.UnregistrationDeviceInvalidFirmwareVersion;
				case DeviceRegistrationError.UnregistrationDeviceProxyAuthenticationRequired:
					return OperationStatusInfo.UnregistrationDeviceProxyAuthenticationRequired;
				case DeviceRegistrationError.UnregistrationDeviceWasNotRegistered:
					return OperationStatusInfo.UnregistrationDeviceWasNotRegistered;
				// An empty master password and unsupported devices during unregistration reuse the
				// same statuses as their non-prefixed counterparts.
				case DeviceRegistrationError.UnregistrationDeviceMasterPasswordIsEmpty:
					return OperationStatusInfo.DeviceMasterPasswordIsEmpty;
				case DeviceRegistrationError.UnregistrationNoSupportedDevices:
					return OperationStatusInfo.DeviceIsNotSupported;
				case DeviceRegistrationError.UnregistrationDeviceIsRegistedByOtherManager:
					// The wording changes here as well: "registered by other manager" becomes
					// "registered on another server", with the unregistration prefix kept.
					return OperationStatusInfo.UnregistrationDeviceRegisteredOnAnotherServer;

				// DeviceNotFound has no unregistration counterpart among these cases.
				case DeviceRegistrationError.DeviceNotFound:
					return OperationStatusInfo.DeviceNotFound;
				case DeviceRegistrationError.DeviceNotReachable:
				case DeviceRegistrationError.UnregistrationDeviceNotReachable:
					return OperationStatusInfo.DeviceNotReachable;
				case DeviceRegistrationError.InvalidAccessCode:
				case DeviceRegistrationError.UnregistrationInvalidAccessCode:
					return OperationStatusInfo.InvalidAccessCode;
				case DeviceRegistrationError.ServerNotAvailable:
				// An invalid server certificate is reported as ServerNotAvailable, the same as an
				// unreachable server.
				case DeviceRegistrationError.ServerCertificateInvalid:
				case DeviceRegistrationError.UnregistrationServerNotAvailable:
					return OperationStatusInfo.ServerNotAvailable;

				// Catches every value not named above, for example an error added to
				// DeviceRegistrationError later or an integer cast to the enum outside its defined
				// range.
				default:
					return OperationStatusInfo.UnknownError;
			}
		}
	}
}
