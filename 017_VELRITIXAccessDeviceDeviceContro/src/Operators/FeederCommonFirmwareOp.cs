/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Feeder type code through FirmwareInfoOp,
 * under property kmFeederCommonFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FeederCommonFirmwareOp : FirmwareInfoOp
    {
		public FeederCommonFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Feeder))
		{
			propID = ID.kmFeederCommonFirmware;
		}
	}
}
