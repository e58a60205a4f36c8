/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher4000sub type code through
 * FirmwareInfoOp, under property kmFinisher4000SubFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher4000SubFirmwareOp : FirmwareInfoOp
    {
		public Finisher4000SubFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Finisher4000sub))
		{
			propID = ID.kmFinisher4000SubFirmware;
		}
	}
}
