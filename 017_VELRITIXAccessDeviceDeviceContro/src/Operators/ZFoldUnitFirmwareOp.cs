using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
    /// <summary>
    /// Z-Fold Unit Firmware Information
    /// </summary>
    class ZFoldUnitFirmwareOp : FirmwareInfoOp {

        /// <summary>
        /// Constructor
        /// </summary>
        public ZFoldUnitFirmwareOp()
            : base(FirmwareInfoOp.FWTYPE_Z_FOLD_UNIT)
        {
            // Property ID
            base.propID = 60127;
        }
    }
}
