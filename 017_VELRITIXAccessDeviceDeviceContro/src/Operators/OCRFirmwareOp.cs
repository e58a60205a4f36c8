using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// OCR Firmware Information
	/// </summary>
	public class OCRFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public OCRFirmwareOp():base(FirmwareInfoOp.FWTYPE_OCR) {
			// Property ID
			base.propID = 5337;
		}
	}
}
