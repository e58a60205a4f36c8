using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Cassette3 Firmware Information
	/// </summary>
	public class OptionCassette3Firmware : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public OptionCassette3Firmware():base(FirmwareInfoOp.FWTYPE_OPTION_CASSETTE3) {
			// Property ID
			base.propID = 5322;
		}
	}
}
