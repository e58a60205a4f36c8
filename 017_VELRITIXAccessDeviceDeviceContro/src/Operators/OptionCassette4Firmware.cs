using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Cassette4 Firmware Information
	/// </summary>
	public class OptionCassette4Firmware : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public OptionCassette4Firmware():base(FirmwareInfoOp.FWTYPE_OPTION_CASSETTE4) {
			// Property ID
			base.propID = 5323;
		}
	}
}
