using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Image Defect Detection Options Firmware Information
	/// </summary>
	public class ImageDefectDetectionFwOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
		public ImageDefectDetectionFwOp() : base(FWTYPE_IMAGE_DEFECT_DETECTION) {
			// Property ID
			base.propID = 60574;
		}
	}
}
