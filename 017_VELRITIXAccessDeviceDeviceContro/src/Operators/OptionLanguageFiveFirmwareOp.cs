using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Language Five Firmware Information
	/// </summary>
	public class OptionLanguageFiveFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
        public OptionLanguageFiveFirmwareOp()
            : base(FWTYPE_OPTIONAL_LANGUAGE_5)
        {
			// Property ID
			base.propID = 5343;
		}
	}
}
