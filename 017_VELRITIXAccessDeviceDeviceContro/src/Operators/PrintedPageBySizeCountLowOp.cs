
/*
 * Read-only integer-array operator for property 5166, key kmMediaColorCoverageLowCounterItem.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageBySizeCountLowOp : TemplateIntArrayOp
	{
		public PrintedPageBySizeCountLowOp()
			: base(5166, "kmMediaColorCoverageLowCounterItem", 1)
		{
			AllowSet = false;
		}
	}
}
