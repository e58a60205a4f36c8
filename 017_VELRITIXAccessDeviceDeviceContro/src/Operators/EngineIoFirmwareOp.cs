/*
 * Reads the firmware version for the FirmwareInfo.CEngineIo type code through FirmwareInfoOp,
 * under property kmEngineIoFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class EngineIoFirmwareOp : FirmwareInfoOp
    {
		public EngineIoFirmwareOp()
            : base(Util.ToInt(FirmwareInfo.CEngineIo))
        {
			propID = ID.kmEngineIoFirmware;
		}
	}
}
