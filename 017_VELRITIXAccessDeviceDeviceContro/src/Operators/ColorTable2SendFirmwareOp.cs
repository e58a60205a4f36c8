/*
 * Reads the firmware version for the FirmwareInfo.Sub2CPhaltirdgeDust type code through
 * FirmwareInfoOp, under property kmColorTable2SendFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ColorTable2SendFirmwareOp : FirmwareInfoOp
	{
		public ColorTable2SendFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.Sub2CPhaltirdgeDust))
		{
			propID = ID.kmColorTable2SendFirmware;
		}
	}
}
