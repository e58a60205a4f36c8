/*
 * Reads the firmware version for the FirmwareInfo.ECM type code through FirmwareInfoOp, under
 * property kmECMFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ECMFirmwareOp : FirmwareInfoOp
    {
		public ECMFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.ECM))
		{
			propID = ID.kmECMFirmware;
		}
	}
}
