/*
 * Integer volume setting on kmFaxDeviceLMvolumeLevel (property 5058). A set is allowed only when a
 * fax firmware query returns a non-empty string, and otherwise answers OP_NOT_SUPPORTED.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators;

class FaxMonitorVolumeOp : TemplateIntOp
{
    public FaxMonitorVolumeOp() : base(5058,"kmFaxDeviceLMvolumeLevel", 4) { }

    public override RequestResult SetProperty(object idparam, object value)
    {
        // The firmware operator is created for each set and bound to this operator's adaptor and
        // target, so it queries the same device.
        FaxFirmwareOp firmwareOp = new FaxFirmwareOp();
        firmwareOp.init(modelName, 5020);
        firmwareOp.SetAdaptor(adaptor);
        firmwareOp.SetTarget(target);
        RequestResult firmResult = firmwareOp.GetProperty(idparam);
        if (firmResult != null && !firmResult.isError() && !string.IsNullOrEmpty(firmResult.StringValue))
        {
            return base.SetProperty(idparam, value);
        }
        else
        {
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
    }
}
