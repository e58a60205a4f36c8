/*
 * Maps the USB colour-mode reply to a display value: "Color" stays as it is and "Monochrome"
 * becomes "Black & White". Any other text, including null or different casing, gives an
 * unexpected-response error.
 */
namespace VELRITIX.AccessDevice.DeviceController.UsbResultParsers
{
    using Core.Result;
    using Core.Usb.Services.Result;
    using Services.Types;

    internal class ColorMonochromeParcer : BaseUsbResultParser
    {
        private const string Color = "Color";
        private const string BlackAndWhite = "Black & White";

        public override RequestResult Parse(string usbResult)
        {
            if (usbResult == "Color")
            {
                return new("Color");
            }
            else if (usbResult == "Monochrome")
            {
                return new(BlackAndWhite);
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
        }
    }
}
