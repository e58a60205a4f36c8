/*
 * Base for USB reply parsers. Subclasses must parse a reply string, while the parameterless Parse
 * reports not-supported unless a subclass overrides it.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal abstract class BaseUsbResultParser : IUsbResultParser
    {
        public abstract RequestResult Parse(string usbResult);

        public virtual RequestResult Parse() 
            => new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
    }
}
