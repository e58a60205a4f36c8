/*
 * Binds the generic memory operator to fixed property id, location and type values for the CF
 * card, adding no behaviour.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// CF 카드 사용 현황 확인
	/// </summary>
	public class CFCardOp : AnyMemoryOp
    {
        private static readonly int propertyId = 0;

        private static readonly int[] memoryLocation = new int[] { 6 };
        private static readonly int memoryType = 1;

        public CFCardOp() : base(propertyId, memoryLocation, memoryType) { }
    }
}
