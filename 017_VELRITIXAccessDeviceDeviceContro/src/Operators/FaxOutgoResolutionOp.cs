/*
 * Guards writes to the outgoing fax resolution setting (key kmFaxOutgoResolution) behind a fax
 * firmware check. SetProperty builds a fax firmware operator for property 5020 on the same model,
 * adaptor and target. It passes the write to the base only when that read returns a non-error,
 * non-empty string; otherwise it logs and returns OP_NOT_SUPPORTED.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// FaxOutgoResolutionOp
    /// </summary>
    public class FaxOutgoResolutionOp : TemplateIntAutoLoadOp
    {
        private static readonly ILogger<FaxOutgoResolutionOp> logger = Logger.Create<FaxOutgoResolutionOp>();

        public FaxOutgoResolutionOp()
            : base(6115, "kmFaxOutgoResolution", 4, 2104185)
        {
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            FaxFirmwareOp op = new FaxFirmwareOp();
            op.init(this.modelName, 5020);
            op.SetAdaptor(this.adaptor);
            op.SetTarget(this.target);
            RequestResult result = op.GetProperty(idparam);
            // A null result, an error, or a null or empty firmware string all lead to the
            // not-supported result below.
            if ((result != null) && !result.isError() && (result.StringValue != null) && (result.StringValue != ""))
            {
                logger.LogDebug("SetProperty(): Value = '{0}'", value);
                return base.SetProperty(idparam, value);
            }

            logger.LogDebug("SetProperty(): firmResult error or empty");
            if (result != null)
            {
                logger.LogDebug("SetProperty(): firmResult error or empty {0}", result.getError());
            }
            
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
    }
}
