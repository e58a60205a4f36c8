/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Feeder500 type code through FirmwareInfoOp,
 * under property kmFeeder500Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Feeder500FirmwareOp : FirmwareInfoOp
	{
		public Feeder500FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Feeder500))
		{
			propID = ID.kmFeeder500Firmware;
		}
	}
}
