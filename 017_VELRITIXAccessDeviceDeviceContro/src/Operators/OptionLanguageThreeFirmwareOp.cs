using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Option Language Three Firmware Information
	/// </summary>
	public class OptionLanguageThreeFirmwareOp : FirmwareInfoOp {
		/// <summary>
		/// Constructor
		/// </summary>
        public OptionLanguageThreeFirmwareOp()
            : base(FWTYPE_OPTIONAL_LANGUAGE_3)
        {
			// Property ID
			base.propID = 5341;
		}
	}
}
