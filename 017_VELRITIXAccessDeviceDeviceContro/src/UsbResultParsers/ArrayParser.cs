/*
 * Turns a semicolon-separated USB reply into a flat list of strings, or an unexpected-response
 * error when the reply is null.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using System.Collections;
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class ArrayParser : BaseUsbResultParser
    {
        public override RequestResult Parse(string input)
        {
            if (input == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            var result = new ArrayList();
            // Empty pieces are kept, so "" yields one empty item and "a;;b" yields three items.
            var itemStrings = input.Split(';');
            foreach (var item in itemStrings)
            {
                result.Add(item);
            }
            return new(result);
        }
    }
}
