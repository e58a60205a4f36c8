
/*
 * Read-only counter for property 5112, reading kmColoModeCounterItem at SNMP index 3.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageFullcolorCountOp : TemplateIntOp
	{
		public PrintedPageFullcolorCountOp()
			: base(5112, "kmColoModeCounterItem", 1)
		{
			setSnmpIndex(3);
			AllowSet = false;
		}
	}
}
