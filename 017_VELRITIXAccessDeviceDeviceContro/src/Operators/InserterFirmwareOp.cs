using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Inserter Firmware Information
	/// </summary>
	public class InserterFirmwareOp : FirmwareInfoOp {

		/// <summary>
		/// Constructor
		/// </summary>
        public InserterFirmwareOp()
            : base(FWTYPE_INSERTER)
        {
			// Property ID
			base.propID = 60216;
		}
	}
}
