
/*
 * Read-only fax scan counter for property 5118, reading kmMFPScanCounterItem at SNMP index 4; init
 * moves it to index 3 for logic type 2.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ScannedPageFaxCountOp : TemplateIntOp
	{
		public ScannedPageFaxCountOp()
			: base(5118, "kmMFPScanCounterItem", 1)
		{
			setSnmpIndex(4);
			AllowSet = false;
		}

		public override int init(string modelName, int propID)
		{
			int result = base.init(modelName, propID);
			if (logicType == 2)
			{
				setSnmpIndex(3);
			}
			return result;
		}
	}
}
