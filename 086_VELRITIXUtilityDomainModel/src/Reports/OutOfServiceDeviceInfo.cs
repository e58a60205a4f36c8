using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Out of service device information.
    /// </summary>
    public class OutOfServiceDeviceInfo
    {
        /// <summary>
        /// Device ID.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// List of errors.
        /// </summary>
        public IEnumerable<OutOfServiceErrorInfo> ErrorList { get; set; }

        /// <summary>
        /// A string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // Errors are joined with newlines, so the text spans several lines. A null ErrorList
            // makes string.Join throw ArgumentNullException, while an empty list just yields
            // nothing after "errors : ".
            return "DeviceId - " + DeviceId + ", errors : " + string.Join("\n", ErrorList);
        }
    }
}
