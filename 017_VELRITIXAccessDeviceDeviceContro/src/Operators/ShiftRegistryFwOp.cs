namespace VELRITIX.AccessDevice.DeviceController.Operators {

    /// <summary>
    /// Shift Registry Firmware Version
    /// </summary>
    public class ShiftRegistryFwOp : FirmwareInfoOp {
        /// <summary>
        /// Reports the FWTYPE_SHIFT_REGISTRY row (code 75) as property 60576.
        /// </summary>
        public ShiftRegistryFwOp() : base(FWTYPE_SHIFT_REGISTRY) {
            // Property ID
            base.propID = 60576;
        }
    }
}
