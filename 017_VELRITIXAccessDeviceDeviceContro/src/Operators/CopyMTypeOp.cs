/*
 * Copy media type operator for kmcpyMediaType, property 6050, that also accepts a name for value
 * 0.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class CopyMTypeOp : AnyCopyMTypeOp
{
    public CopyMTypeOp() : base(6050, "kmcpyMediaType", 2)
    {
    }

    public override RequestResult SetProperty(object idparam, object value)
    {
        // The match is case-insensitive, so "All Media Type" is sent as 0.
        if (value.ToString().ToLower() == "all media type")
            value = 0;

        initMediaNames(idparam);
        return base.SetProperty(idparam, value);
    }
}
