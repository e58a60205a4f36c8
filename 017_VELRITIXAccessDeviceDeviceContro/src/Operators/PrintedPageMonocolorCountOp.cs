
/*
 * Read-only counter for property 5111, reading kmColoModeCounterItem at SNMP index 2.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageMonocolorCountOp : TemplateIntOp
	{
		public PrintedPageMonocolorCountOp()
			: base(5111, "kmColoModeCounterItem", 1)
		{
			setSnmpIndex(2);
			AllowSet = false;
		}
	}
}
