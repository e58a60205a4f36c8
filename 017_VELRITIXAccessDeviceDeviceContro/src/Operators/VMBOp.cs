/*
 * Reuses the hard-disk memory operator, exposed as property 5124.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class VMBOp : HardDiskOp
    {
        private static readonly int propertyId = 5124;

        public VMBOp() : base(propertyId) { }
    }
}
