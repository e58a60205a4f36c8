using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Panel Option Message Firmware Information
	/// </summary>
	public class PanelOptionMsgFirmwareOp : FirmwareInfoOp {
		/// <summary>
		/// Constructor
		/// </summary>
		public PanelOptionMsgFirmwareOp():base(FirmwareInfoOp.FWTYPE_PANEL_OPTION_MSG) {
			// Property ID
			base.propID = 5313;
		}
	}
}
