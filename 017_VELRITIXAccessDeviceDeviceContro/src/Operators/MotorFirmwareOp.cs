using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Motor Firmware Information
	/// </summary>
	public class MotorFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public MotorFirmwareOp():base(FirmwareInfoOp.FWTYPE_MOTOR) {
			// Property ID
			base.propID = 5301;
		}
	}
}
