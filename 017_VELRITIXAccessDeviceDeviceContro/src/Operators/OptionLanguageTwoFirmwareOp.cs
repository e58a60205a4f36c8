using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Language Two Firmware Information 
	/// </summary>
	public class OptionLanguageTwoFirmwareOp : FirmwareInfoOp {
		/// <summary>
		/// Constructor
		/// </summary>
        public OptionLanguageTwoFirmwareOp()
            : base(FWTYPE_OPTIONAL_LANGUAGE_2)
        {
			// Property ID
			base.propID = 5340;
		}
	}
}
