/*
 * Passes every constructor argument unchanged to AnyMemorySizeOp and overrides GetNoDeviceResponse
 * to return null, which is the only behaviour this class adds.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	public abstract class GatewayAnyMemorySizeOp : AnyMemorySizeOp
	{
		public GatewayAnyMemorySizeOp(int propID, string key, int[] memoryLocation, int memoryType)
            : base(propID, key, memoryLocation, memoryType) { }

		protected override object GetNoDeviceResponse()
		{
            return null;
		}
	}
}
