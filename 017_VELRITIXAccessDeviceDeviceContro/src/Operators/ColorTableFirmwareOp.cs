/*
 * Reads the firmware version for the FirmwareInfo.Sub1CPhaltirdge type code through
 * FirmwareInfoOp, under property kmColorTableFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ColorTableFirmwareOp : FirmwareInfoOp
    {
		public ColorTableFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.Sub1CPhaltirdge))
		{
			propID = ID.kmColorTableFirmware;
		}
	}
}
