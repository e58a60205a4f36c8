/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher3000 type code through
 * FirmwareInfoOp, under property kmFinisher3000Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher3000FirmwareOp : FirmwareInfoOp
    {
		public Finisher3000FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Finisher3000))
		{
			propID = ID.kmFinisher3000Firmware;
		}
	}
}
