/*
 * Integer setting for property 0x1a5e whose values are mapped through On1Off0Enum. The GetProperty
 * override only calls the base read.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocEnabledOp : TemplateIntOp
    {
        public StoringSentDocEnabledOp()
            : base(0x1a5e, "kmStoreSendingOriginalImageEnable", 0, typeof(On1Off0Enum))
        { }

        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        }
    }
}
