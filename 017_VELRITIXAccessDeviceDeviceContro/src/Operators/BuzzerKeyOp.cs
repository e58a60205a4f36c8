/*
 * Buzzer setting for property 5053 under settings type 2, mapped through
 * On1Off0Enum2UserOperation.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class BuzzerKeyOp : TemplateBuzzerOp
{
    public BuzzerKeyOp() : base(5053, 2, typeof(On1Off0Enum2UserOperation))
    {
    }
}
