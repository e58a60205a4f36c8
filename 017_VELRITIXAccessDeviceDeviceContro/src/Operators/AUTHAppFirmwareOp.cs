/*
 * Reads the firmware version whose reported detail type equals FirmwareInfoDetail.AUTH, through
 * FirmwareInfoDetailOp, under property kmAUTHAppFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class AUTHAppFirmwareOp : FirmwareInfoDetailOp
    {
		public AUTHAppFirmwareOp()
			: base(Util.ToInt(FirmwareInfoDetail.AUTH))
		{
			propID = ID.kmAUTHAppFirmware;
		}
	}
}
