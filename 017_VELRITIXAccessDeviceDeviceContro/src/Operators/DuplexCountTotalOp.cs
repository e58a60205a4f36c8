/*
 * Reports a duplex count total as the sum of the one-sided and two-sided child counters.
 * SetAdaptor and SetTarget pass the same adaptor and target on to both children, and initAsync
 * initialises each child with its own OID after the base. GetPropertyAsync reads the one-sided
 * count first and then the two-sided count, stopping at the first error.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Threading.Tasks;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class DuplexCountTotalOp : TemplateOp
    {
        private DuplexCountOneSidedOp _duplexCountOneSidedOp = new DuplexCountOneSidedOp();
        private DuplexCountTwoSidedOp _duplexCountTwoSidedOp = new DuplexCountTwoSidedOp();
        public DuplexCountTotalOp() : base((int)OID.DuplexCountTotal, "kmDuplexCountTwoSided", 1)
        {
            this.AllowSet = false;
        }

        public override async Task<int> initAsync(string modelName, int propID)
        {
            int r = await base.initAsync(modelName, propID);
            // The children's init results are discarded; only the base result is returned.
            await _duplexCountOneSidedOp.initAsync(modelName, (int)OID.DuplexCountOneSided);
            await _duplexCountTwoSidedOp.initAsync(modelName, (int)OID.DuplexCountTwoSided);

            return r;
        }

        public override void SetAdaptor(Adaptor adaptor)
        {
            base.SetAdaptor(adaptor);

            this._duplexCountOneSidedOp.SetAdaptor(adaptor);
            this._duplexCountTwoSidedOp.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            base.SetTarget(target);

            this._duplexCountOneSidedOp.SetTarget(target);
            this._duplexCountTwoSidedOp.SetTarget(target);
        }

        public override async Task<RequestResult> GetPropertyAsync(object idparam)
        {
            int val = 0;
            // If the one-sided read fails, its error is returned and the two-sided count is never
            // requested.
            RequestResult res = await _duplexCountOneSidedOp.GetPropertyAsync(idparam);
            if (res.isError())
            {
                return res;
            }
            // getValue must hold a boxed int, otherwise the cast throws InvalidCastException.
            val += (int)res.getValue();

            res = await _duplexCountTwoSidedOp.GetPropertyAsync(idparam);
            if (res.isError())
            {
                return res;
            }
            val += (int)res.getValue();
            // E.g. 120 one-sided plus 30 two-sided gives a result of 150.
            res = new RequestResult(val);
            return res;
        }

        protected override Task<RequestResult> toRequestResultAsync(bool isSetOperation)
        {
            // Not used for the total, which GetPropertyAsync builds from the two children.
            throw new NotSupportedException();
        }
    }
}
