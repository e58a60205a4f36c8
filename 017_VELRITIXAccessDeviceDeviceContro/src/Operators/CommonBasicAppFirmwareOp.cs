/*
 * Reads the firmware version whose reported detail type equals FirmwareInfoDetail.CMN, through
 * FirmwareInfoDetailOp, under property kmCommonBasicAppFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class CommonBasicAppFirmwareOp : FirmwareInfoDetailOp
    {
		public CommonBasicAppFirmwareOp()
			: base(Util.ToInt(FirmwareInfoDetail.CMN))
		{
			propID = ID.kmCommonBasicAppFirmware;
		}
	}
}
