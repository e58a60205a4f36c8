/*
 * Configures TemplateIntArrayOp for the "kmscnInputMaxStackCount" key at index 3, with AllowSet
 * turned off and UseIndexes turned on.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	public class DocumentMaxCapacityOp : Operators.TemplateIntArrayOp
	{
		public DocumentMaxCapacityOp()
            : base((int)Constants.PropertyIdentifier.DocumentMaxCapacityOid, "kmscnInputMaxStackCount", 3)
        {
            AllowSet = false;
            UseIndexes = true;
        }
	}
}
