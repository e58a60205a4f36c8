/*
 * Splits a USB reply into rows on semicolons and each row into values on commas, returning a list
 * of lists of strings. A null reply yields an unexpected-response error.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using System;
    using System.Collections;
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class AlertTableParser : BaseUsbResultParser
    {
        private static char[] itemSeparators = { ';' };
        private static char[] valueSeparators = { ',' };

        public override RequestResult Parse(string input)
        {
            if (input == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            var result = new ArrayList();
            // Empty pieces are dropped at both levels, so "a,b;;c," gives [[a,b],[c]].
            var itemStrings = input.Split(itemSeparators, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in itemStrings)
            {
                result.Add(new ArrayList(item.Split(valueSeparators, StringSplitOptions.RemoveEmptyEntries)));
            }
            return new(result);
        }
    }
}
