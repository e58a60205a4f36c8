/*
 * Reads the firmware version for the FirmwareInfo.CPhaltirdge2 type code through FirmwareInfoOp,
 * under property kmCopyColorTable2Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class CopyColorTable2FirmwareOp : FirmwareInfoOp
	{
		public CopyColorTable2FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.CPhaltirdge2))
		{
			propID = ID.kmCopyColorTable2Firmware;
		}
	}
}
