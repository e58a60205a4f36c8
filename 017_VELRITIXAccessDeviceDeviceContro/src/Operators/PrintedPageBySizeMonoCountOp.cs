
/*
 * Read-only integer-array operator for property 5175, key kmMediaMonochromeCounterItem. After base
 * init, logic type 2 switches it to key kmMediaCounterItem.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageBySizeMonoCountOp : TemplateIntArrayOp
	{
		public PrintedPageBySizeMonoCountOp()
			: base(5175, "kmMediaMonochromeCounterItem", 1)
		{
			AllowSet = false;
		}

		public override int init(string modelName, int propID)
		{
			int result = base.init(modelName, propID);
			if (logicType == 2)
			{
				SetKey("kmMediaCounterItem");
			}
			return result;
		}
	}
}
