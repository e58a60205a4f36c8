/*
 * Pairs an immutable progress message with a percentage, where -1 means the report carries no new
 * percentage.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController {
    using System;

    public class UpgradeProgress {

        /// <summary>
        /// Sentinel value that lies outside the 0 to 100 range.
        /// </summary>
        public const Int32 PERCANTAGE_NO_CHANGE = -1;

        private readonly String message;

        private readonly Int32 percentage;

        public UpgradeProgress(String message, Int32 percentage) {
            this.message = message;
            this.percentage = percentage;
        }

        /// <summary>
        /// A message-only report stores the sentinel, so it updates only the text.
        /// </summary>
        public UpgradeProgress(String message) {
            this.message = message;
            this.percentage = PERCANTAGE_NO_CHANGE;
        }

        public String Message => this.message;

        public Int32 Percentage => this.percentage;

    }

}
