using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Language Four Firmware Information
	/// </summary>
	public class OptionLanguageFourFirmwareOp : FirmwareInfoOp {
		/// <summary>
		/// Constructor
		/// </summary>
        public OptionLanguageFourFirmwareOp()
            : base(FWTYPE_OPTIONAL_LANGUAGE_4)
        {
			// Property ID
			base.propID = 5342;
		}
	}
}
