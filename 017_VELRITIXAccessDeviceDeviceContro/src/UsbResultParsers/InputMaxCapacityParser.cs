/*
 * Parses tray capacities the way ArrayParser does. A null or empty reply, or a call with no reply,
 * is replaced by a fixed run of -1 entries, so callers always get a list.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using Core.Result;

    internal class InputMaxCapacityParser : ArrayParser
    {
        public override RequestResult Parse(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                input = "-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1";
            }
            return base.Parse(input);
        }

        public override RequestResult Parse()
        {
            return Parse("-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1");
        }
    }
}
