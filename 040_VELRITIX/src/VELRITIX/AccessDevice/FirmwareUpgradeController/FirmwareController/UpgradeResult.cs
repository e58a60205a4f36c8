/*
 * Carries the outcome of an upgrade as a status, a message and the version reported by the device.
 * All three fields are freely settable after construction.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController {
    using System;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    public class UpgradeResult {

        private OperationStatusInfo result;

        /// <summary>
        ///     error message
        /// </summary>
        private String message;

        private String deviceVersion;

        /// <summary>
        /// Leaves Result at its default value and both strings null.
        /// </summary>
        public UpgradeResult() { }

        /// <summary>
        /// Sets the values through the properties; DeviceVersion stays null.
        /// </summary>
        public UpgradeResult(OperationStatusInfo result, String message) {
            this.Result = result;
            this.Message = message;
        }

        public OperationStatusInfo Result {
            get => this.result;
            set => this.result = value;
        }

        public String Message {
            get => this.message;
            set => this.message = value;
        }

        public String DeviceVersion {
            get => this.deviceVersion;
            set => this.deviceVersion = value;
        }

        /// <summary>
        /// DeviceVersion is left out; a null Message becomes empty, so the output ends in "Message:
        /// " with nothing after it.
        /// </summary>
        public override string ToString() {
            return this.Result.ToString() + " Message: " + this.Message;
        }
    }

}
