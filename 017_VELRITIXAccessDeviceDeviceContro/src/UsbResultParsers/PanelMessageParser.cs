/*
 * Splits a panel-message USB reply into lines on CRLF, dropping empty lines, and strips one
 * leading and one trailing double quote from each line. Null input gives an error.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using System;
    using System.Collections;
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class PanelMessageParser : BaseUsbResultParser
    {
        public override RequestResult Parse(string input)
        {
            if (input == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            var result = new ArrayList();
            var itemStrings = input.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var itemString in itemStrings)
            {
                var item = itemString;
                // The two quotes are removed independently, so "\"Ready" becomes Ready and a lone
                // quote becomes an empty string.
                if (item.StartsWith("\""))
                {
                    item = item.Substring(1);
                }
                if (item.EndsWith("\""))
                {
                    item = item.Substring(0, item.Length - 1);
                }
                result.Add(item);
            }
            return new(result);
        }
    }
}
