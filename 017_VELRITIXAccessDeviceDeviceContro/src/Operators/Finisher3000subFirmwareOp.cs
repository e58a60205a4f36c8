/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher3000sub type code through
 * FirmwareInfoOp, under property kmFinisher3000subFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher3000subFirmwareOp : FirmwareInfoOp
    {
		public Finisher3000subFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Finisher3000sub))
		{
			propID = ID.kmFinisher3000subFirmware;
		}
	}
}
