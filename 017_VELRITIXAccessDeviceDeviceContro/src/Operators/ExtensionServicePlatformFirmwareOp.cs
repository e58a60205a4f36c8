/*
 * Reads the firmware version whose reported detail type equals FirmwareInfoDetail.EXSP, through
 * FirmwareInfoDetailOp, under property kmExtensionServicePlatformFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ExtensionServicePlatformFirmwareOp : FirmwareInfoDetailOp
    {
		public ExtensionServicePlatformFirmwareOp()
			: base(Util.ToInt(FirmwareInfoDetail.EXSP))
		{
			propID = ID.kmExtensionServicePlatformFirmware;
		}
	}
}
