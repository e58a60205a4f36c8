/*
 * Reuses the hard-disk memory operator, exposed as property 5126.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoredJobsOp : HardDiskOp
    {
        private static readonly int propertyId = 5126;

        public StoredJobsOp() : base(propertyId){}
    }
}
