/*
 * Reads the firmware version for the FirmwareInfo.EXIT1Feeder3000 type code through
 * FirmwareInfoOp, under property kmFeeder3000FirmwareVersion.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class Feeder3000FirmwareVersionOp : FirmwareInfoOp
    {
		public Feeder3000FirmwareVersionOp()
			: base(Util.ToInt(FirmwareInfo.EXIT1Feeder3000))
		{
			propID = ID.kmFeeder3000FirmwareVersion;
		}
	}
}
