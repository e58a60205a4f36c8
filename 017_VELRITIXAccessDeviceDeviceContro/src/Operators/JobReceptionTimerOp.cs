/*
 * Wraps kmOperationUnusableTimerMode as a TemplateIntOp using On1Off0Enum. Reads and writes are
 * gated on the same FaxFirmwareOp check as JobReceptionTimeEndOp: the base operation runs only
 * when that query returns a non-error, non-empty string, and otherwise OP_NOT_SUPPORTED is
 * returned.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class JobReceptionTimerOp : TemplateIntOp
    {
        public JobReceptionTimerOp()
            : base(5061, "kmOperationUnusableTimerMode", 1, typeof(On1Off0Enum))
        {
        }

        public override RequestResult GetProperty(object idparam)
        {
            // The helper is built anew on every call with this operator's modelName, adaptor and
            // target, so each get or set costs an extra device query.
            FaxFirmwareOp fw = new FaxFirmwareOp();
            fw.init(modelName, 5020);
            fw.SetAdaptor(adaptor);
            fw.SetTarget(target);
            RequestResult faxFirmware = fw.GetProperty(idparam);
            if (faxFirmware != null && !faxFirmware.isError() && !string.IsNullOrEmpty(faxFirmware.StringValue))
            {
                return base.GetProperty(idparam);
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            FaxFirmwareOp fw = new FaxFirmwareOp();
            fw.init(modelName, 5020);
            fw.SetAdaptor(adaptor);
            fw.SetTarget(target);
            RequestResult faxFirmware = fw.GetProperty(idparam);
            if (faxFirmware != null && !faxFirmware.isError() && !string.IsNullOrEmpty(faxFirmware.StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
        }
    }
}
