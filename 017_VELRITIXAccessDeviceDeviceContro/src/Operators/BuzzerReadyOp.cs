namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class BuzzerReadyOp : TemplateBuzzerOp
{
    /// <summary>
    /// Property 5055 reads the buzzer setting row whose type is 4.
    /// </summary>
    public BuzzerReadyOp()
        : base(5055, 4, typeof(On1Off0Enum))
    {
    }
}
