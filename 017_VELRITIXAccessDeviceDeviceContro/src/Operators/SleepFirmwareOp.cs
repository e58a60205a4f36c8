using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Sleep Firmware Information
	/// </summary>
	public class SleepFirmwareOp : FirmwareInfoOp {
		/// <summary>
		/// Constructor
		/// </summary>
		public SleepFirmwareOp():base(FirmwareInfoOp.FWTYPE_SLEEP) {
			// Property ID
			base.propID = 5302;
		}
	}
}
