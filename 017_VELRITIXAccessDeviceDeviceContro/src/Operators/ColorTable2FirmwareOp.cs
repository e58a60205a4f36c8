/*
 * Reads the firmware version for the FirmwareInfo.Sub2CPhaltirdge type code through
 * FirmwareInfoOp, under property kmColorTable2Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ColorTable2FirmwareOp : FirmwareInfoOp
    {
		public ColorTable2FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.Sub2CPhaltirdge))
		{
			propID = ID.kmColorTable2Firmware;
		}
	}
}
