/*
 * Scales the kmPanelInterruptCopyTimer value by 5: reads multiply the base result by 5, and writes
 * divide the translated value by 5.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class InterruptCopyOp : TemplateIntOp
    {
        public InterruptCopyOp()
            : base(5060, "kmPanelInterruptCopyTimer", 1)
        {
        }

        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            base.toRequestResult(isSetOperation);

            return new RequestResult((int)base.toRequestResult(isSetOperation).getValue() * 5);
        }

        protected override object translateSetValue(object value)
        {
            // Integer division truncates, so a write of 12 stores 2 and reads back as 10.
            return (int)base.translateSetValue(value) / 5;
        }
    }
}
