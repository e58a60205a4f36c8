/*
 * Binds the memory-size operator to property 5109 and the used-size key, at the same location and
 * type as the total-size operator.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// EFC card 사용 된 용량
    /// </summary>	
    public class CFCardUsedOp : AnyMemorySizeOp
	{
        private static readonly int propertyId = 5109;
        private static readonly int[] memoryLocation = new int[] { 6 };
        private static readonly int memoryType = 1;

        public CFCardUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
	}
}
