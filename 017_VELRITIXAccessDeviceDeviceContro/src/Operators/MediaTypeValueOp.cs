/*
 * Reads the integer array under "kcprtMediaTypeValue" as property 5509; MediaNameOp uses it to
 * drop media types the device does not report.
 */
using OBROVIK.Utility.DomainModel;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class MediaTypeValueOp : TemplateIntArrayOp
    {
        public MediaTypeValueOp()
            : base(5509, "kcprtMediaTypeValue", 1)
        {
        }

        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        }
    }
}
