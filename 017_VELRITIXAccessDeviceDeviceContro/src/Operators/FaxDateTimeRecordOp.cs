/*
 * Binds property 6162 to kmFaxRecvTimeRecodeEnable as an integer setting with On3Off4Enum values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxDateTimeRecordOp : TemplateIntOp
    {
        public FaxDateTimeRecordOp()
            : base(6162, "kmFaxRecvTimeRecodeEnable", 4, typeof(On3Off4Enum))
        {

        }
    }
}
