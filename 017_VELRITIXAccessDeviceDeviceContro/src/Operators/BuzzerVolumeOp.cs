namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class BuzzerVolumeOp : TemplateBuzzerOp
{
    /// <summary>
    /// Property 5052 reads setting type 1 with no enum type, so the value stays a plain integer.
    /// </summary>
    public BuzzerVolumeOp()
        : base(5052, 1, null)
    {
    }
}
