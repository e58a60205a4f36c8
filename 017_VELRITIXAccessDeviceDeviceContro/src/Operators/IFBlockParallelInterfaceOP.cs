/*
 * Specialises IFBlockOp with property 5161 and interface type 4, the Parallel value in IFTypes,
 * and reassigns the default key pair.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class IFBlockParallelInterfaceOP : IFBlockOp
    {
        private static readonly int propertyId = 5161;
        private static readonly int interfaceType = 4;

        public IFBlockParallelInterfaceOP()
            : base(propertyId, interfaceType)
        {
            base.Keys = new string[] { "kmInterfaceLockType", "kmInterfaceLockState" };
        }
    }
}
