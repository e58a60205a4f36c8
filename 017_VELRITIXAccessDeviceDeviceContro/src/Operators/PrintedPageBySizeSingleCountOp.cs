
/*
 * Read-only integer-array operator for property 5177, reading key kmMediaMonoColorCounterItem;
 * setting values is turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	internal class PrintedPageBySizeSingleCountOp : TemplateIntArrayOp
	{
		private const string key = "kmMediaMonoColorCounterItem";

		public PrintedPageBySizeSingleCountOp()
			: base(5177, "kmMediaMonoColorCounterItem", 1)
		{
			AllowSet = false;
		}
	}
}
