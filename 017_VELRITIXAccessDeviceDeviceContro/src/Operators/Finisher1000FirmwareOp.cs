/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher1000 type code through
 * FirmwareInfoOp, under property kmFinisher1000Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher1000FirmwareOp : FirmwareInfoOp
    {
		public Finisher1000FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Finisher1000))
		{
			propID = ID.kmFinisher1000Firmware;
		}
	}
}
