/*
 * Handles the high-compression PDF quality setting (key kmscnHighCompPDFquality), whose values 1
 * to 3 run from compression-ratio priority to quality priority. Before any write, it reads
 * property 6127 through a scan support operator that uses the same model, adaptor and target.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// HcpdfImageQualityOp
    /// </summary>
    public class HcpdfImageQualityOp : TemplateIntOp
    {
        public HcpdfImageQualityOp()
            : base(6117, "kmscnHighCompPDFquality", 3)
        {
            Dictionary<int, string> hashtable = new Dictionary<int, string>();
            hashtable[1] = "Compression Ratio Priority";
            hashtable[2] = "Standard";
            hashtable[3] = "Quality Priority";
            this.setValuesTable(hashtable);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            ScanHcpdSupportOp op = new ScanHcpdSupportOp();
            op.init(this.modelName, 6127);
            op.SetAdaptor(this.adaptor);
            op.SetTarget(this.target);
            RequestResult result = op.GetProperty(idparam);

            // The write reaches the base only when the support read gives exactly "Yes". A read
            // error is returned unchanged, and a null result or any other string becomes
            // OP_NOT_SUPPORTED.
            if (result != null)
            {
                if (result.isError())
                {
                    return result;
                }
                else if (result.StringValue == null || result.StringValue != "Yes")
                {
                    return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                }
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }

            return base.SetProperty(idparam, value);
        }
    }
}
