/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Duplexdp2 type code through FirmwareInfoOp,
 * under property kmDuplexdp2Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Duplexdp2FirmwareOp : FirmwareInfoOp
    {
		public Duplexdp2FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Duplexdp2))
		{
			propID = ID.kmDuplexdp2Firmware;
		}
	}
}
