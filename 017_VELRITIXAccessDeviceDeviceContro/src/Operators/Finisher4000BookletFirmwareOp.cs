/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher4000booklet type code through
 * FirmwareInfoOp, under property kmFinisher4000BookletFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher4000BookletFirmwareOp : FirmwareInfoOp
    {
		public Finisher4000BookletFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Finisher4000booklet))
		{
			propID = ID.kmFinisher4000BookletFirmware;
		}
	}
}
