using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Panel Browser Firmware Information
	/// </summary>
	public class PanelBrowserFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public PanelBrowserFirmwareOp():base(FirmwareInfoOp.FWTYPE_PANEL_BROWSER) {
			// Property ID
			base.propID = 5317;
		}
	}
}
