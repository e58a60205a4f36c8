/*
 * Binds the memory-size operator to property 5108 and the total-size key; CFCardAvailableOp
 * subtracts the used size from this value.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// EFC card 사용 가능 용량
    /// </summary>	
    public class CFCardTotalOp : AnyMemorySizeOp
	{
        private static readonly int propertyId = 5108;
        private static readonly int[] memoryLocation = new int[] { 6 };
        private static readonly int memoryType = 1;

        public CFCardTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
	}
}
