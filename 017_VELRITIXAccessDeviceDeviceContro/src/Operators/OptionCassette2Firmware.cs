using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Cassette2 Firmware Information
	/// </summary>
	public class OptionCassette2Firmware : FirmwareInfoOp {
	
		/// <summary>
		/// Constructor
		/// </summary>
		public OptionCassette2Firmware():base(FirmwareInfoOp.FWTYPE_OPTION_CASSETTE2) {
			// Property ID
			base.propID = 5321;
		}
	}
}
