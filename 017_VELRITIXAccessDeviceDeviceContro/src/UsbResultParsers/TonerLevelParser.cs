/*
 * Converts a semicolon-separated toner status reply into one entry per item. Each entry is an int?
 * array of three slots in which only the first is filled. Null input gives an unexpected-response
 * error.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using System;
    using System.Collections;
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class TonerLevelParser : BaseUsbResultParser
    {
        /// <summary>
        /// Negative values stand for states rather than amounts. TonerLowLevel and NearFullLevel
        /// share -3, and EmptyLevel and FullLevel share 0, so callers see only the shared number
        /// for those states.
        /// </summary>
        private const int TonerLowLevel = -3;
        private const int UnspecifiedLevel = -100;
        private const int NotEmptyLevel = -2;
        private const int UnknownLevel = -1;
        private const int EmptyLevel = 0;
        private const int NearFullLevel = -3;
        private const int FullLevel = 0;

        public override RequestResult Parse(string input)
        {
            if (input == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            var result = new ArrayList();
            var itemStrings = input.Split(';');
            foreach (var item in itemStrings)
            {
                int? toInt;
                // Text is matched exactly and case-sensitively. Toner low, Not full and Near full
                // all become -3.
                if (item == @"Toner low")
                {
                    toInt = TonerLowLevel;
                }
                else if (item == @"Not empty")
                {
                    toInt = NotEmptyLevel;
                }
                else if (item == @"Unknown")
                {
                    toInt = UnknownLevel;
                }
                else if (item == @"Empty")
                {
                    toInt = EmptyLevel;
                }
                else if (item == @"Not full")
                {
                    toInt = NearFullLevel;
                }
                else if (item == @"Near full")
                {
                    toInt = NearFullLevel;
                }
                else if (item == @"Full")
                {
                    toInt = FullLevel;
                }
                else
                {
                    // Unmatched text that is an integer is kept as that number, and any other text
                    // gives null, so every item still produces an entry. Example: "Full;40;?"
                    // gives [0], [40] and [null], each followed by two nulls.
                    if (!int.TryParse(item, out int val))
                    {
                        toInt = null;
                    }
                    else
                    {
                        toInt = val;
                    }
                }
                // The second and third slots are always null here.
                result.Add(new int?[] { toInt, null, null });
            }
            return new(result);
        }
    }
}
