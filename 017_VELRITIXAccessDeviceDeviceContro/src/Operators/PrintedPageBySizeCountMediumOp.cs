
/*
 * Read-only integer-array operator for property 5167, key kmMediaColorCoverageMediumCounterItem.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageBySizeCountMediumOp : TemplateIntArrayOp
	{
		public PrintedPageBySizeCountMediumOp()
			: base(5167, "kmMediaColorCoverageMediumCounterItem", 1)
		{
			AllowSet = false;
		}
	}
}
