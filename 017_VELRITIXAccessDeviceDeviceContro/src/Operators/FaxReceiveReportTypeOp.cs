/*
 * Handles kmFaxRxResultReportOutputAhead (property 6215) as an auto-loaded integer setting. Writes
 * are gated on related property 5020 having a non-empty string value.
 */
using System.Collections.Generic;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxReceiveReportTypeOp : TemplateIntAutoLoadOp, IRelatedPropOp
    {
        private Dictionary<int, RequestResult> _relatedProperties;
        public FaxReceiveReportTypeOp():base(6215, "kmFaxRxResultReportOutputAhead", 4, 2104229)
        {
        }
        public List<int> RelatedPropIDs
        {
            get
            {
                // Declares 5020 as the only related property, so the RelatedProps dictionary
                // supplied to this operator is expected to contain that key.
                return new List<int> { 5020 };
            }
        }
        public override RequestResult SetProperty(object idparam, object value)
        {
            // RelatedProps must be assigned, with an entry for 5020, before any write. An empty or
            // null value there rejects the write with OP_INVALID_PARAMETER.
            if (!string.IsNullOrEmpty(_relatedProperties[5020].StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            return new ErrorResult((long)Operator_Fields.OP_INVALID_PARAMETER);
        }

        public Dictionary<int, RequestResult> RelatedProps
        {
            set
            {
                this._relatedProperties = value;
            }
        }
    }
}
