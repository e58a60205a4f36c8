
/*
 * Read-only counter for property 5106, reading kmMFPScanCounterItem at SNMP index 2.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ScannedPageCopierCountOp : TemplateIntOp
	{
		public ScannedPageCopierCountOp()
			: base(5106, "kmMFPScanCounterItem", 1)
		{
			setSnmpIndex(2);
			AllowSet = false;
		}
	}
}
