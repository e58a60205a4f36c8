using VELRITIX.AccessDevice.DeviceController.Core.Properties;
namespace VELRITIX.AccessDevice.DeviceController.Operators.Firmware
{
    /// <summary>
    /// This template class will get and set ExternalPrintAppFirmware number
    /// according to PropId.
    /// </summary>
    public class ExternalPrintAppFirmwareOp : FirmwareInfoDetailOp
    {
        /// <summary>
        /// Passes 16 to the base to select the detail entry. propID is assigned after the base
        /// constructor runs, so this value is the one kept.
        /// </summary>
        public ExternalPrintAppFirmwareOp()
            : base(16)
        {
            this.propID = Property.PRN_INFO_FIRMWARE_EXP_DETAIL; //5361;
        }
    }
}
