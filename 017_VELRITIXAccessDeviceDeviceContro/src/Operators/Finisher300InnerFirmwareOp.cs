/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Finisher300inner type code through
 * FirmwareInfoOp, under property kmFinisher300InnerFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Finisher300InnerFirmwareOp : FirmwareInfoOp
	{
		public Finisher300InnerFirmwareOp()
            : base(Util.ToInt(FirmwareInfo.EXIT1Finisher300inner))
        {
			propID = ID.kmFinisher300InnerFirmware;
		}
	}
}
