/*
 * Buzzer setting for property 5130 under settings type 6, mapped through On1Off0Enum. Its
 * overrides only pass calls on to the template, which locates the setting first.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class BuzzerKeyboardOp : TemplateBuzzerOp
{
    public BuzzerKeyboardOp() : base(5130, 6, typeof(On1Off0Enum))
    {
    }

    public override int init(string modelName, int propID)
    {
        return base.init(modelName, propID);
    }

    public override RequestResult GetProperty(object idparam)
    {
        return base.GetProperty(idparam);
    }
}
