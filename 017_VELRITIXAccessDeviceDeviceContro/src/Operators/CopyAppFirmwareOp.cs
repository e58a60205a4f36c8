/*
 * Reads the firmware version whose reported detail type equals FirmwareInfoDetail.CPY, through
 * FirmwareInfoDetailOp, under property kmCopyAppFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class CopyAppFirmwareOp : FirmwareInfoDetailOp
    {
		public CopyAppFirmwareOp()
			: base(Util.ToInt(FirmwareInfoDetail.CPY))
		{
			propID = ID.kmCopyAppFirmware;
		}
	}
}
