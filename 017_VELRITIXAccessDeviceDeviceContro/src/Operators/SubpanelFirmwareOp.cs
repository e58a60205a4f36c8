using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// SubPanel Firmware Information
	/// </summary>
	class SubpanelFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public SubpanelFirmwareOp():base(FirmwareInfoOp.FWTYPE_SUB_PANEL) {
			// Property ID
			base.propID = 5336;
		}
	}
}
