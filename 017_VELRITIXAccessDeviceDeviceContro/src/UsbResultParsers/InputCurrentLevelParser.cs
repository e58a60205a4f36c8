/*
 * Converts a semicolon-separated list of input tray levels from a USB reply into integers. It
 * returns an unexpected-response error only for null input.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using System;
    using System.Collections;
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class InputCurrentLevelParser : BaseUsbResultParser
    {
        public override RequestResult Parse(string input)
        {
            if (input == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            var result = new ArrayList();
            var itemStrings = input.Split(';');
            for (var i = 0; i < itemStrings.Length; i++)
            {
                var item = itemStrings[i];
                // Numbers are kept as they are. The words Other, Unknown and Not empty become -1,
                // -2 and -3, and Empty becomes 0. Any other text adds nothing, so the result can
                // be shorter than the input: "10;Empty;x" gives [10, 0].
                if (int.TryParse(item, out var toInt))
                {
                    result.Add(toInt);
                }
                else
                {
                    if (item == @"Other")
                    {
                        result.Add(-1);
                    }
                    else if (item == @"Unknown")
                    {
                        result.Add(-2);
                    }
                    else if (item == @"Not empty")
                    {
                        result.Add(-3);
                    }
                    else if (item == @"Empty")
                    {
                        result.Add(0);
                    }
                }
            }
            return new(result);
        }
    }
}
