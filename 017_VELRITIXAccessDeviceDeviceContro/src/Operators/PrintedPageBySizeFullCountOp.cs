
/*
 * Read-only integer-array operator for property 5176, reading key kmMediaColorCounterItem; setting
 * values is turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	internal class PrintedPageBySizeFullCountOp : TemplateIntArrayOp
	{
		private const string key = "kmMediaColorCounterItem";

		public PrintedPageBySizeFullCountOp()
			: base(5176, "kmMediaColorCounterItem", 1)
		{
			AllowSet = false;
		}
	}
}
