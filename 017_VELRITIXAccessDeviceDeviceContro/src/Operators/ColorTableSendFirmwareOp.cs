/*
 * Reads the firmware version for the FirmwareInfo.Sub1CPhaltirdgeDust type code through
 * FirmwareInfoOp, under property kmColorTableSendFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ColorTableSendFirmwareOp : FirmwareInfoOp
	{
		public ColorTableSendFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.Sub1CPhaltirdgeDust))
		{
			propID = ID.kmColorTableSendFirmware;
		}
	}
}
