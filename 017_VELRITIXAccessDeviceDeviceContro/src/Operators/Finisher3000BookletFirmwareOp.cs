/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher3000bookletExit type code through
 * FirmwareInfoOp, under property kmFinisher3000BookletFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher3000BookletFirmwareOp : FirmwareInfoOp
    {
		public Finisher3000BookletFirmwareOp()
            : base(Util.ToInt(FirmwareInfo.EXIT1Finisher3000bookletExit))
        {
			propID = ID.kmFinisher3000BookletFirmware;
		}
	}
}
