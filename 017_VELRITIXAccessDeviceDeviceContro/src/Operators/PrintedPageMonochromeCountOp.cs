
/*
 * Read-only counter for property 5110, reading kmColoModeCounterItem at SNMP index 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageMonochromeCountOp : TemplateIntOp
	{
		public PrintedPageMonochromeCountOp()
			: base(5110, "kmColoModeCounterItem", 1)
		{
			setSnmpIndex(1);
			AllowSet = false;
		}
	}
}
