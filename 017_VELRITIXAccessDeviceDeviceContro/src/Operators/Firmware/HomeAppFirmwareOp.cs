using VELRITIX.AccessDevice.DeviceController.Core.Properties;

namespace VELRITIX.AccessDevice.DeviceController.Operators.Firmware
{
    /// <summary>
    /// This template class will get and set HomeAppFirmware number
    /// according to PropId.
    /// </summary>
    public class HomeAppFirmwareOp : FirmwareInfoDetailOp
    {
        /// <summary>
        /// Passes 17 to the base to select the detail entry. propID is assigned after the base
        /// constructor runs, so this value is the one kept.
        /// </summary>
        public HomeAppFirmwareOp()
            : base(17)
        {
            this.propID = Property.PRN_INFO_FIRMWARE_HOME_DETAIL;//5362;
        }
    }
}
