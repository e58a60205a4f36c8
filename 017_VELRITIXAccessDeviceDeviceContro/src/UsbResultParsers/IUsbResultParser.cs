/*
 * Turns a USB result into a RequestResult, from a given string or with no argument.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    internal interface IUsbResultParser
    {
        RequestResult Parse(string result);
        RequestResult Parse();
    }
}
