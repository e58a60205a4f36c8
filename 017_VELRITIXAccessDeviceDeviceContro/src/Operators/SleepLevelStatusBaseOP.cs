/*
 * Base for sleep-level status operators that are built from a property ID and a status type. It
 * hands both the set permission and the related-property handling to an inner SleepLevelOp.
 * Adaptor, target and model initialisation are forwarded to that inner operator first, with its ID
 * fixed at 0x140b, so it queries the same device. Before each set, the inner operator's
 * IsAllowSet, given this operator's propID, decides AllowSet.
 */
using IComplexProperty = VELRITIX.AccessDevice.DeviceController.Operators.IRelatedPropOp;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SleepLevelStatusBaseOP : AnySleepLevelStatusOp, IComplexProperty
    {
        protected SleepLevelOp sleepLevelOp = new SleepLevelOp();

        public SleepLevelStatusBaseOP(int propID, int statusType) : base(propID, statusType) { }

        public override void SetAdaptor(Adaptor adaptor)
        {
            sleepLevelOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            sleepLevelOp.SetTarget(target);
            base.SetTarget(target);
        }

        public override int init(string modelName, int propID)
        {
            sleepLevelOp.init(modelName, 0x140b);
            return base.init(modelName, propID);
        }

        private bool IsAllowSet(object idparam)
        {
            return sleepLevelOp.IsAllowSet(idparam, propID);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            AllowSet = IsAllowSet(idparam);
            return base.SetProperty(idparam, value);
        }

        /// <summary>
        /// Related results go straight to the inner operator. This class reports the inner
        /// operator's RelatedPropIDs as its own, so callers supply exactly what SleepLevelOp asks
        /// for.
        /// </summary>
        public Dictionary<int, RequestResult> RelatedProps
        {
            set { sleepLevelOp.RelatedProps = value; }
        }

        public List<int> RelatedPropIDs
        {
            get { return sleepLevelOp.RelatedPropIDs; }
        }
    }
}
