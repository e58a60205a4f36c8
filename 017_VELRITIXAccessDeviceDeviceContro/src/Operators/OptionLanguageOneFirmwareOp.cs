using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Language One Firmware Information
	/// </summary>
	public class OptionLanguageOneFirmwareOp : FirmwareInfoOp {
		/// <summary>
		/// Constructor
		/// </summary>
        public OptionLanguageOneFirmwareOp()
            : base(FWTYPE_OPTIONAL_LANGUAGE_1)
        {
			// Property ID
			base.propID = 5339;
		}
	}
}
