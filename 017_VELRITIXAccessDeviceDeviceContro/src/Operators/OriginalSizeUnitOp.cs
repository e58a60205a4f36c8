/*
 * Integer array property 5412 from "kmscnMediaSizeUnit", with values typed as OriginalSizeUnit.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class OriginalSizeUnitOp : TemplateIntArrayOp
    {
        public OriginalSizeUnitOp()
            : base(5412, "kmscnMediaSizeUnit", 3, typeof(OriginalSizeUnit))
        {
        }
    }
}
