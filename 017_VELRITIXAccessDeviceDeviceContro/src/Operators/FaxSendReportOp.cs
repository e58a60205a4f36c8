/*
 * Binds property 6210 to kmFaxTxReportEnable as an integer with On3Off4Enum values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxSendReportOp : TemplateIntOp
    {
        public FaxSendReportOp()
            : base(6210, "kmFaxTxReportEnable", 4, typeof(On3Off4Enum))
        {
        }
    }
}
