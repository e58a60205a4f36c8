namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class BuzzerWarningOp : TemplateBuzzerOp
{
    /// <summary>
    /// Property 5056 reads the buzzer setting row whose type is 5.
    /// </summary>
    public BuzzerWarningOp()
        : base(5056, 5, typeof(On1Off0Enum))
    {
    }
}
