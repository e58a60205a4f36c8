/*
 * Read-only counter for property 5107, key kmMFPScanOtherCounterItem. For logic type 2, init
 * retargets it to kmMFPScanCounterItem at SNMP index 4.
 */
using System.Runtime.CompilerServices;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class ScannedPageOtherCountOp : TemplateIntOp
	{
		public ScannedPageOtherCountOp()
			: base(5107, "kmMFPScanOtherCounterItem", 1)
		{
			AllowSet = false;
		}

		public override int init(string modelName, int propID)
		{
			int result = base.init(modelName, propID);
			if (logicType == 2)
			{
				SetKey("kmMFPScanCounterItem");
				setSnmpIndex(4);
			}
			return result;
		}
	}
}
