/*
 * Provides a get-only string operator whose successful results carry vh.StringList in place of the
 * base value.
 */
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators;

public class OptionKitNameOp : TemplateStringOp
{
    public OptionKitNameOp() : base(10000130, "kmOptionKitName", 1)
    {
        AllowSet = false;
    }

    public override RequestResult GetProperty(object idparam)
    {
        var res = base.GetProperty(idparam);

        // Errors come back as the base result, unchanged.
        if (!res.isError())
        {
            res.setValue(vh.StringList);
        }

        return res;
    }
}
