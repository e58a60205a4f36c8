/*
 * Exposes kmFaxDeviceBypassFeedEnable through TemplateIntOp, passing its MIB object name, 4 and
 * the On3Off4Enum value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Service;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxUseMPTrayOp : TemplateIntOp
	{
		public FaxUseMPTrayOp()
			: base(ID.kmFaxDeviceBypassFeedEnable,
				MibObjectNames.kmFaxDeviceBypassFeedEnable,
				4,
				typeof(On3Off4Enum))
		{
		}
	}
}
