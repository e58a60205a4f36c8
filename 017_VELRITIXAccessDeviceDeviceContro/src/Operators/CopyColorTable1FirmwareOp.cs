/*
 * Reads the firmware version for the FirmwareInfo.CPhaltirdge1 type code through FirmwareInfoOp,
 * under property kmCopyColorTable1Firmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class CopyColorTable1FirmwareOp : FirmwareInfoOp
    {
		public CopyColorTable1FirmwareOp()
			: base(Util.ToInt(FirmwareInfo.CPhaltirdge1))
		{
			propID = ID.kmCopyColorTable1Firmware;
		}
	}
}
