/*
 * Integer on/off setting for property 0x1a77, with values mapped through On1Off0Enum.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocFileSetPasswordToEditPrintEnabledOp : TemplateIntOp
    {
        public StoringSentDocFileSetPasswordToEditPrintEnabledOp()
            : base(0x1a77, "kmStoreSendingOriginalImageEncryptPDFprinPassMode", 0, typeof(On1Off0Enum))
        { }
    }
}
