/*
 * Extension methods that record an outcome on a HyPasResult by setting Result and Reason as a
 * pair. Success alone sets SUCCESS with Reason NONE. Every other helper sets FAILED with its own
 * Reason. The methods change the model in place and return nothing, so a later call overwrites an
 * earlier one. A null model throws NullReferenceException on the first assignment.
 */
using VELRITIX.AccessDevice.HyPASController.Models;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Extensions
{
    public static class ResultExtension
    {
        /// <summary>
        /// Success resets Reason to NONE but leaves DeviceStatus unchanged, so a reused model keeps
        /// any status written earlier.
        /// </summary>
        public static void Success(this HyPasResult model)
        {
            model.Result = Result.SUCCESS;
            model.Reason = Reason.NONE;
        }

        public static void AuthenticationError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.AUTHENTICATION_ERROR;
        }

        public static void CommunicationError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.COMMUNICATION_ERROR;
        }

        public static void IppsError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.FAIL_IPPS;
        }

        /// <summary>
        /// This is the only helper that writes DeviceStatus. The other helpers leave any earlier
        /// value in place.
        /// </summary>
        public static void DeviceStatusError(this HyPasResult model, string deviceStatus)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.DEVICE_STATUS_ERROR;
            model.DeviceStatus = deviceStatus;
        }

        /// <summary>
        /// Records a failure that matches none of the specific reasons.
        /// </summary>
        public static void UnknownError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.UNKNOWN;
        }

        /// <summary>
        /// A cancellation is recorded as FAILED, so code that checks only Result cannot tell it
        /// from an error and must also read Reason.
        /// </summary>
        public static void Cancel(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.CANCEL;
        }

        /// <summary>
        /// A timeout is likewise FAILED, with only Reason to distinguish it.
        /// </summary>
        public static void TimeoutError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.TIMEOUT;
        }

        public static void NotInstalledError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.NOT_INSTALLED;
        }

        /// <summary>
        /// Each of the remaining helpers differs from the others only in the Reason value it
        /// stores.
        /// </summary>
        public static void MaximumApplicationReachedError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.MAX_APPLICATION_REACHED;
        }

        public static void HttpsError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.FAIL_HTTPS;
        }

        public static void ConflictApplicationCategoryError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.CONFLICT_APPLICATION_CATEGORY;
        }

        /// <summary>
        /// Records the INVALID_LICENSE_KEY reason.
        /// </summary>
        public static void LicenseKeyError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.INVALID_LICENSE_KEY;
        }

        public static void MobileApplicationExceedInstallLimitError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT;
        }

        public static void ApplicationWorkMemoryError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.APPLICATION_WORK_MEMORY_ERROR;
        }

        /// <summary>
        /// Records the INVALID_PACKAGE_ERROR reason.
        /// </summary>
        public static void PackageError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.INVALID_PACKAGE_ERROR;
        }

        /// <summary>
        /// Records that trial activation is not supported.
        /// </summary>
        public static void TrialActivationNotSupportedError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.TRIAL_ACTIVATION_IS_NOT_SUPPORTED;
        }

        public static void ExternalStorageError(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.EXTERNAL_STORAGE_IS_NOT_INSTALLED;
        }

        /// <summary>
        /// Records the APPLICATION_TYPE_NOT_SUPPORTED reason.
        /// </summary>
        public static void ApplicationTypeNoteSupported(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.APPLICATION_TYPE_NOT_SUPPORTED;
        }

        /// <summary>
        /// An application that is already installed is reported as FAILED with its own Reason, so
        /// callers that treat it as harmless must check Reason.
        /// </summary>
        public static void ApplicationAlreadyInstalled(this HyPasResult model)
        {
            model.Result = Result.FAILED;
            model.Reason = Reason.APPLICATION_ALREADY_INSTALLED;
        }
    }
}
