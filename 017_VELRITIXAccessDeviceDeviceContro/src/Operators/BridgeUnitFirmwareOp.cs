/*
 * Reads the firmware version for the FirmwareInfo.CBridgeUnit type code through FirmwareInfoOp,
 * under property kmBridgeUnitFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class BridgeUnitFirmwareOp : FirmwareInfoOp
    {
		public BridgeUnitFirmwareOp()
			: base(Util.ToInt(FirmwareInfo.CBridgeUnit))
		{
			propID = ID.kmBridgeUnitFirmware;
		}
	}
}
