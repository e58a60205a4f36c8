/*
 * Reads the USB reply as a whole int. Null, empty, non-numeric or out-of-range text gives an
 * unexpected-response error.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class IntParser : BaseUsbResultParser
    {
        public override RequestResult Parse(string input)
        {
            if (!int.TryParse(input, out var result))
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return new(result);
        }
    }
}
