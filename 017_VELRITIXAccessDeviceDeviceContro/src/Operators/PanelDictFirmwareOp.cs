using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Panel Dictionary Firmware Information
	/// </summary>
	public class PanelDictFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public PanelDictFirmwareOp():base(FirmwareInfoOp.FWTYPE_PANEL_DICTIONARY) {
			// Property ID
			base.propID = 5314;
		}
	}
}
