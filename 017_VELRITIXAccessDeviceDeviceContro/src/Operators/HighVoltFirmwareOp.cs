/*
 * Reads the high-voltage firmware version as property 5300 through FirmwareInfoOp's type-matching
 * lookup.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	public class HighVoltFirmwareOp : FirmwareInfoOp {

		public HighVoltFirmwareOp():base(FirmwareInfoOp.FWTYPE_HIGHVOLT) {
			base.propID = 5300;
		}
	}
}
