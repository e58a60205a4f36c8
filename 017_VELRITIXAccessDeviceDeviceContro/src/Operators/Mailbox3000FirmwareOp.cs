/*
 * Reports the version for type code FWTYPE_MAILBOX as property 5306, through FirmwareInfoOp's type
 * and version lookup.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Summary description for Mailbox3000FirmwareOp.
	/// </summary>
	public class Mailbox3000FirmwareOp : FirmwareInfoOp {
		public Mailbox3000FirmwareOp():base(FirmwareInfoOp.FWTYPE_MAILBOX) {
			base.propID = 5306;
		}
	}
}
