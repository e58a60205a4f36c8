/*
 * Integer file-format setting whose values table maps 1 to 6 to format names. It owns a
 * ScanHcpdSupportOp, initialised with ID 6127 and given the same adaptor and target. SetProperty
 * asks that operator before passing on a High Compression PDF choice; any other value goes
 * straight to the base set.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFileSetFileFormatOp : TemplateIntOp
    {
        private ScanHcpdSupportOp scanHcpdSupportOp;

        public StoringSentDocFileSetFileFormatOp()
            : base(0x1a70, "kmStoreSendingOriginalImageFileFormat", 0)
        {
            scanHcpdSupportOp = new ScanHcpdSupportOp();

            Dictionary<int, string> table = new Dictionary<int, string>();
            table[1] = "TIFF";
            table[2] = "PDF";
            table[3] = "JPEG";
            table[4] = "High Compression PDF";
            table[5] = "XPS";
            table[6] = "Open XPS";
            this.setValuesTable(table);
        }

        public override RequestResult GetProperty(object idparam)
        {
            return base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            // Only string values are checked, and by substring, so any text containing High
            // Compression PDF needs a non-error Yes from the support operator. Null, an error, No
            // or any other answer returns an invalid-parameter error without calling the base set.
            if ((value is string)
                && (((string)value).Contains("High Compression PDF")))
            {
                RequestResult hpcdSupportReqResult = scanHcpdSupportOp.GetProperty(idparam);
                if ((hpcdSupportReqResult == null) || (hpcdSupportReqResult.isError())
                    || (hpcdSupportReqResult.StringValue == null) || (hpcdSupportReqResult.StringValue != "Yes"))
                {
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                }
            }

            return base.SetProperty(idparam, value);
        }

        public override int init(string modelName, int propID)
        {
            scanHcpdSupportOp.init(modelName, 6127);
            return base.init(modelName, propID);
        }

        public override void SetAdaptor(Adaptor adaptor)
        {
            scanHcpdSupportOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            scanHcpdSupportOp.SetTarget(target);
            base.SetTarget(target);
        }
    }
}
