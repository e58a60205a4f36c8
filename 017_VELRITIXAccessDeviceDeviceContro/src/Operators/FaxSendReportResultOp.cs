/*
 * Handles kmFaxTxResultReportEnable (property 6212) as an auto-loaded integer setting. Writes are
 * allowed only when related property 5020 has a non-empty string value.
 */
using System.Collections.Generic;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxSendReportResultOp : TemplateIntAutoLoadOp, IRelatedPropOp
    {
        private Dictionary<int, RequestResult> _relatedProperties;
        public FaxSendReportResultOp():base(6212, "kmFaxTxResultReportEnable", 4, 2104226)
        {
        }
        public Dictionary<int, RequestResult> RelatedProps
        {
            set
            {
                this._relatedProperties = value;
            }
        }

        public List<int> RelatedPropIDs
        {
            get
            {
                // Declares 5020 as the only related property; RelatedProps must then supply a
                // RequestResult for that key.
                return new List<int> { 5020 };
            }
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            // _relatedProperties is read without a null check, so RelatedProps must be set before
            // writing. An empty or null 5020 value rejects the write with OP_INVALID_PARAMETER.
            if (!string.IsNullOrEmpty(_relatedProperties[5020].StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            return new ErrorResult((long)Operator_Fields.OP_INVALID_PARAMETER);
        }
    }
}
