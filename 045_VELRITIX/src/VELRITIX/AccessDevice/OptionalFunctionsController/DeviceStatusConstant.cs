namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// The constant class of device status
    /// </summary>
    public sealed class DeviceStatusConstant
    {
        #region Public constants
        /// <summary>
        /// The paper jam status
        /// </summary>
        public const string StatusPaperJam = "Paper Jam";

        /// <summary>
        /// The cover opened status
        /// </summary>
        public const string StatusCoverOpen = "Cover Open";

        /// <summary>
        /// The add toner status
        /// </summary>
        public const string StatusAddToner = "Add Toner";

        /// <summary>
        /// The add paper status
        /// </summary>
        public const string StatusAddPaper = "Add Paper";

        /// <summary>
        /// The offline status
        /// </summary>
        public const string StatusOffline = "Offline";

        /// <summary>
        /// The needs attention status
        /// </summary>
        public const string StatusNeedsAttention = "Needs Attention";

        /// <summary>
        /// The low toner status
        /// </summary>
        public const string StatusLowToner = "Low Toner";

        /// <summary>
        /// The low paper status
        /// </summary>
        public const string StatusLowPaper = "Low Paper";

        /// <summary>
        /// The unknown status
        /// </summary>
        public const string StatusUnknown = "Unknown";

        /// <summary>
        /// The ready status
        /// </summary>
        public const string StatusReady = "Ready";

        /// <summary>
        /// The printing status
        /// </summary>
        public const string StatusPrinting = "Printing";

        /// <summary>
        /// The device not connected status.
        /// </summary>
        public const string NotConnected = "Not Connected";

        /// <summary>
        /// The device upgrading status.
        /// </summary>
        public const string Upgrading = "Upgrading";

        /// <summary>
        /// The device configuring status.
        /// </summary>
        public const string Configuring = "Configuring";

        /// <summary>
        /// Checks whether device is in ready to process state.
        /// </summary>
        /// <param name="status">the device status.</param>
        /// <returns>True if the device is ready.</returns>
        public static bool IsStatusCategoryReady(string status)
        {
            // Low toner and low paper still count as ready, so kit operations can proceed on a
            // device that only warns.
            return !string.IsNullOrEmpty(status)
                && (status.Equals(StatusReady)
                    || status.Equals(StatusLowToner)
                    || status.Equals(StatusLowPaper));
        }

        /// <summary>
        /// Checks whether device is in non-ready to process state.
        /// </summary>
        /// <param name="status">the device status.</param>
        /// <returns>
        /// True if the device is not ready.
        /// </returns>
        public static bool IsNotStatusCategoryReady(string status)
        {
            // This is not the negation of IsStatusCategoryReady: Unknown, unlisted values, null
            // and empty give false from both checks.
            return !string.IsNullOrEmpty(status)
                && (status.Equals(StatusPrinting)
                    || status.Equals(StatusPaperJam)
                    || status.Equals(StatusCoverOpen)
                    || status.Equals(StatusAddToner)
                    || status.Equals(StatusAddPaper)
                    || status.Equals(StatusOffline)
                    || status.Equals(StatusNeedsAttention)
                    || status.Equals(NotConnected)
                    || status.Equals(Upgrading)
                    || status.Equals(Configuring));
        }

        /// <summary>
        /// Determines whether the status is offline.
        /// </summary>
        /// <param name="status">the device status.</param>
        /// <returns>
        /// <c>true</c> if the specified status is offline; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsStatusOffline(string status)
        {
            // Unlike the two category checks, null or empty counts as offline here, along with
            // Unknown.
            return string.IsNullOrEmpty(status)
                || StatusOffline.Equals(status)
                || NotConnected.Equals(status)
                || StatusUnknown.Equals(status);
        }
        #endregion
    }
}
