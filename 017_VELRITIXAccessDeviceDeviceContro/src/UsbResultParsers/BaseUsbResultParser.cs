namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using DeviceController.Core.Result;
    using DeviceController.Core.Usb.Services.Result;
    using Services.Types;

    internal abstract class BaseUsbResultParser : IUsbResultParser
    {
        public abstract RequestResult Parse(string usbResult);

        public virtual RequestResult Parse() 
            => new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
    }
}
