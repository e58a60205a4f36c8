
/*
 * Read-only integer-array operator for property 5168, key kmMediaColorCoverageHighCounterItem.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageBySizeCountHighOp : TemplateIntArrayOp
	{
		public PrintedPageBySizeCountHighOp()
			: base(5168, "kmMediaColorCoverageHighCounterItem", 1)
		{
			AllowSet = false;
		}
	}
}
