/*
 * Reads the firmware version for the FirmwareInfo.CEngineFuser type code through FirmwareInfoOp,
 * under property kmEngineFuserFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class EngineFuserFirmwareOp : FirmwareInfoOp
    {
		public EngineFuserFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.CEngineFuser))
		{
			propID = ID.kmEngineFuserFirmware;
		}
	}
}
