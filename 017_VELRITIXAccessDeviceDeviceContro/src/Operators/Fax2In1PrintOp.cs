/*
 * Binds property 6163 to the key kmFaxIncome2in1Mode as an integer setting with On3Off4Enum
 * values.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class Fax2In1PrintOp : TemplateIntOp
    {
        public Fax2In1PrintOp() : base(6163, "kmFaxIncome2in1Mode", 4, typeof(On3Off4Enum)) { }
    }
}
