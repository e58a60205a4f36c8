/*
 * Reads the firmware version for the FirmwareInfo.ConfiDenm type code through FirmwareInfoOp,
 * under property kmConfidentialDocumentDetectionFirmware.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ConfidentialDocumentDetectionFwOp : FirmwareInfoOp
    {
		public ConfidentialDocumentDetectionFwOp()
			: base(Util.ToInt(FirmwareInfo.ConfiDenm))
		{
			propID = ID.kmConfidentialDocumentDetectionFirmware;
		}
	}
}
