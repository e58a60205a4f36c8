/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher type code through FirmwareInfoOp,
 * under property kmFinisher10003000Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher10003000FirmwareOp : FirmwareInfoOp
    {
		public Finisher10003000FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Finisher))
		{
			propID = ID.kmFinisher10003000Firmware;
		}
	}
}
