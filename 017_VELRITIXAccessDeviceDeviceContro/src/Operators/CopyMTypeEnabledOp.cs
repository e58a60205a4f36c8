/*
 * Reads kmcpyMediaType through CopyMTypeEnabled and folds every value above 1 into 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class CopyMTypeEnabledOp : TemplateIntOp
{
    public CopyMTypeEnabledOp() : base(0, "kmcpyMediaType", 2, typeof(CopyMTypeEnabled))
    {
    }

    /// <summary>
    /// For example, 3 becomes 1 before conversion, while 0 and 1 pass unchanged.
    /// </summary>
    protected override object convertGetValue(int val)
    {
        if (val > 1)
        {
            val = 1;
        }
        return base.convertGetValue(val);
    }
}
