/*
 * Exposes kmFaxPrivateNameUsingAccountName through TemplateIntOp, passing its MIB object name, 4
 * and the On3Off4Enum value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Service;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxUserAccountNameOp : TemplateIntOp
	{
		public FaxUserAccountNameOp()
			: base(ID.kmFaxPrivateNameUsingAccountName,
				MibObjectNames.kmFaxPrivateNameUsingAccountName,
				4,
				typeof(On3Off4Enum))
		{
		}
	}
}
