
/*
 * Read-only integer-array operator for property 5113, reading key kmMediaCounterItem.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageBySizeCountOp : TemplateIntArrayOp
	{
		public PrintedPageBySizeCountOp()
			: base(5113, "kmMediaCounterItem", 1)
		{
			AllowSet = false;
		}
	}
}
