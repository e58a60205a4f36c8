/*
 * Passes the USB duplex reply through unchanged, except that "None" becomes "Off". A null or empty
 * reply gives an unexpected-response error.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class DuplexModeParser : BaseUsbResultParser
    {
        public override RequestResult Parse(string input)
        {
            if (input == @"None")
            {
                return new("Off");
            }
            else if (!string.IsNullOrEmpty(input))
            {
                return new(input);
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
        }
    }
}
