/*
 * Reads the firmware version for the FirmwareInfo.CEngineLsu type code through FirmwareInfoOp,
 * under property kmEngineLsuFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class EngineLsuFirmwareOp : FirmwareInfoOp
    {
		public EngineLsuFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.CEngineLsu))
		{
			propID = ID.kmEngineLsuFirmware;
		}
	}
}
