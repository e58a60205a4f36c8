/*
 * Integer on/off setting for property 0x1a75, with values mapped through On1Off0Enum.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocFileSetPasswordToOpenEnabledOp : TemplateIntOp
    {
        public StoringSentDocFileSetPasswordToOpenEnabledOp()
            : base(0x1a75, "kmStoreSendingOriginalImageEncryptPDFopenPassMode", 0, typeof(On1Off0Enum))
        { }
    }
}
