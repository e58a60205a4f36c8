using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// KSF Firmware Information
	/// </summary>
	public class KSFFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public KSFFirmwareOp():base(FirmwareInfoOp.FWTYPE_KSF) {
			// Property ID
			base.propID = 5318;
		}
	}
}
