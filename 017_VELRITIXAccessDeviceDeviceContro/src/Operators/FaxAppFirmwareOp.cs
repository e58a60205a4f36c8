/*
 * Reads the firmware version whose reported detail type equals FirmwareInfoDetail.SFAX, through
 * FirmwareInfoDetailOp, under property kmFaxAppFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxAppFirmwareOp : FirmwareInfoDetailOp
    {
		public FaxAppFirmwareOp()
			: base(Util.ToInt(FirmwareInfoDetail.SFAX))
		{
			propID = ID.kmFaxAppFirmware;
		}
	}
}
