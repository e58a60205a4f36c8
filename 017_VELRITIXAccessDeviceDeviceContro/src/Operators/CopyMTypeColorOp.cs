/*
 * Media type table operator for kmcpyMediaTypeColor, property 6051, device index 2.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class CopyMTypeColorOp : AnyCopyMTypeOp
    {
        public CopyMTypeColorOp() : base(6051, "kmcpyMediaTypeColor", 2)
        {
        }
    }
}
