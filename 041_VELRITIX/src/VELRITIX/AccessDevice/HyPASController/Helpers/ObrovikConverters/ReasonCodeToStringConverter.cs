/*
 * Turns a Reason code into a readable message through a lookup that Init fills with one text per
 * listed code. For example, Reason.TIMEOUT yields "Timeout expired" instead of the enum name.
 */
using VELRITIX.AccessDevice.HyPASController.Models;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters
{
    public sealed class ReasonCodeToStringConverter : BaseMapConverter<Reason, string>
    {
        /// <summary>
        /// The parameterless constructor passes Reason.NONE as key, null as default value and false
        /// for throwOutPutException.
        /// </summary>
        internal ReasonCodeToStringConverter() : this(Reason.NONE, null, false)
        {
        }

        internal ReasonCodeToStringConverter(Reason key, string defaultValue, bool throwOutPutException) : base(key, defaultValue, throwOutPutException)
        {
        }

        protected override void Init()
        {
            // Message texts are returned exactly as written here, including whether they end with
            // a period, so any code comparing them must match this text.
            Map.Clear();
            Map.Add(Reason.AUTHENTICATION_ERROR, "Authentication error.");
            Map.Add(Reason.CANCEL, "Cancelled.");
            Map.Add(Reason.DEVICE_STATUS_ERROR, "Device status error.");
            Map.Add(Reason.FAIL_IPPS, "Failed to send data with IPPS.");
            Map.Add(Reason.MAX_APPLICATION_REACHED, "Maximum number of applications has been reached.");
            Map.Add(Reason.NOT_INSTALLED, "Application is not installed");
            Map.Add(Reason.TIMEOUT, "Timeout expired");
            // NONE maps to an empty string, which differs from the null default value handed to
            // the base constructor.
            Map.Add(Reason.NONE, string.Empty);
            Map.Add(Reason.FAIL_HTTPS, "Failed to send data with Enhanced WSD over SSL.");
            Map.Add(Reason.CONFLICT_APPLICATION_CATEGORY, "Conflict in application categories");
            Map.Add(Reason.INVALID_LICENSE_KEY, "Invalid license key");
            Map.Add(Reason.MOBILE_APPLICATION_EXCEED_INSTALL_LIMIT, "The number of the installation of the mobile application exceeds.");
            Map.Add(Reason.APPLICATION_WORK_MEMORY_ERROR, "Run out of memory for working application.");
            Map.Add(Reason.INVALID_PACKAGE_ERROR, "Invalid package.");
            Map.Add(Reason.TRIAL_ACTIVATION_IS_NOT_SUPPORTED, "Trial activation is not supported.");
            Map.Add(Reason.UNKNOWN, "Unknown error");
            Map.Add(Reason.EXTERNAL_STORAGE_IS_NOT_INSTALLED, "Storage error");
        }
    }
}
