/*
 * Reports a combined count total as the sum of three child counters: none, two-in-one and
 * four-in-one. The children share this operator's adaptor and target because SetAdaptor and
 * SetTarget forward to them, and initAsync initialises each child with its own OID.
 * GetPropertyAsync queries the children in a fixed order and adds up their integer results instead
 * of converting a value of its own.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Threading.Tasks;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class CombineCountTotalOp : TemplateOp
    {
        /// <summary>
        /// Created with the instance; they get a model, adaptor and target only through the
        /// overrides below.
        /// </summary>
        private CombineCountNoneOp _combineCountNoneOp = new CombineCountNoneOp();
        private CombineCountTwoInOneOp _combineCountTwoInOneOp = new CombineCountTwoInOneOp();
        private CombineCountFourInOneOp _combineCountFourInOneOp = new CombineCountFourInOneOp();

        public CombineCountTotalOp() : base((int)OID.CombineCountTotal, "kmCombineCountTwoInOne", 1)
        {
            this.AllowSet = false;
        }

        public override async Task<int> initAsync(string modelName, int propID)
        {
            // Returns the base result; the children's init results are awaited but not checked.
            int r = await base.initAsync(modelName, propID);
            await _combineCountNoneOp.initAsync(modelName, (int)OID.CombineCountNone);
            await _combineCountTwoInOneOp.initAsync(modelName, (int)OID.CombineCountTwoInOne);
            await _combineCountFourInOneOp.initAsync(modelName, (int)OID.CombineCountFourInOne);

            return r;
        }

        public override void SetAdaptor(Adaptor adaptor)
        {
            base.SetAdaptor(adaptor);

            this._combineCountNoneOp.SetAdaptor(adaptor);
            this._combineCountTwoInOneOp.SetAdaptor(adaptor);
            this._combineCountFourInOneOp.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            base.SetTarget(target);

            this._combineCountNoneOp.SetTarget(target);
            this._combineCountTwoInOneOp.SetTarget(target);
            this._combineCountFourInOneOp.SetTarget(target);
        }

        public override async Task<RequestResult> GetPropertyAsync(object idparam)
        {
            int val = 0;
            // Children are read one after another, and the first error result is returned
            // unchanged, so later children are not queried. E.g. counts of 10, 4 and 2 give a
            // RequestResult of 16.
            RequestResult res = await _combineCountNoneOp.GetPropertyAsync(idparam);
            if (res.isError())
            {
                return res;
            }
            // The cast requires getValue to hold a boxed int; any other type throws
            // InvalidCastException.
            val += (int)res.getValue();

            res = await _combineCountTwoInOneOp.GetPropertyAsync(idparam);
            if (res.isError())
            {
                return res;
            }
            val += (int)res.getValue();

            res = await _combineCountFourInOneOp.GetPropertyAsync(idparam);
            if (res.isError())
            {
                return res;
            }
            val += (int)res.getValue();
            res = new RequestResult(val);
            return res;
        }

        protected override Task<RequestResult> toRequestResultAsync(bool isSetOperation)
        {
            // There is no value of its own to convert here; GetPropertyAsync builds the total from
            // the children.
            throw new NotSupportedException();
        }
    }
}
