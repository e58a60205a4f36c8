/*
 * Sleep-level status operator for the NIC that decides before each set whether writing is allowed,
 * and stores that decision in AllowSet before the base set runs. It holds an inner
 * SleepLevelFaxDependencyOp and forwards adaptor, target and model initialisation to it, so both
 * query the same device. Related property results arrive through IComplexProperty.RelatedProps for
 * the IDs listed in RelatedPropIDs, and IsAllowSet reads them. Each check in IsAllowSet catches
 * and logs its own exception, so a check that throws is passed over instead of ending the
 * decision.
 */
using IComplexProperty = VELRITIX.AccessDevice.DeviceController.Operators.IRelatedPropOp;
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class SleepLevelNICOp : AnySleepLevelStatusOp, IComplexProperty
    {
        private static readonly ILogger<SleepLevelNICOp> logger = Logger.Create<SleepLevelNICOp>();

        private const string READ_ONLY = "READ_ONLY";

        public SleepLevelNICOp() : base(0x1410, 4) { }

        /// <summary>
        /// A new list is built on each read. These are the keys that IsAllowSet looks up in
        /// _relatedProperties.
        /// </summary>
        public List<int> RelatedPropIDs => new List<int> { 0x7851, 0x78b5 };

        private Dictionary<int, RequestResult> _relatedProperties;

        private SleepLevelFaxDependencyOp _sleepLevelDependancyOp = new SleepLevelFaxDependencyOp();

        public override void SetAdaptor(Adaptor adaptor)
        {
            _sleepLevelDependancyOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        public override void SetTarget(Target target)
        {
            _sleepLevelDependancyOp.SetTarget(target);
            base.SetTarget(target);
        }

        /// <summary>
        /// The inner operator is initialised with its own property ID 0x1411, which matches what
        /// its constructor sets, not with the ID passed here.
        /// </summary>
        public override int init(string modelName, int propID)
        {
            _sleepLevelDependancyOp.init(modelName, 0x1411);
            return base.init(modelName, propID);
        }

        private int getSlepLevelOPLogicType()
        {
            // The logic type is looked up for property 0x140b on this model, not for this
            // operator's own ID. Only type 1 adds the fax dependency check below.
            return ModelHandler.getModelHandler().getLogicType(0x140b, modelName);
        }

        public bool IsAllowSet(object idparam)
        {
            try
            {
                // If RelatedProps was never set or lacks this key, the lookup throws, the error is
                // logged and this check is skipped.
                var capabilityDependency = _relatedProperties[0x78b5];
                if (capabilityDependency != null && !string.IsNullOrEmpty(capabilityDependency.StringValue) &&
                    READ_ONLY == capabilityDependency.StringValue)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.LogError("IsAllowSet(): CapabilityDependency error:", ex);
            }

            try
            {
                // A current value that cannot be read blocks the set.
                var nicSettingRequestResult = GetProperty(idparam);
                if (nicSettingRequestResult == null || nicSettingRequestResult.StringValue == null)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.LogError("IsAllowSet(): isNICinstalled error:", ex);
            }

            try
            {
                // Any non-null value for this related property blocks the set, whatever that value
                // is.
                var requestResult = _relatedProperties[0x7851];
                if (requestResult != null && requestResult.getValue() != null)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.LogError("IsAllowSet(): isFieryAvailable error:", ex);
            }
            if (getSlepLevelOPLogicType() == 1)
            {
                // This default stays in place if the inner query throws, for example when its
                // GetProperty returns null. It makes the final test fail, so the set is blocked.
                var sleepLevelDependancyValue = "YES";
                try
                {
                    sleepLevelDependancyValue = _sleepLevelDependancyOp.GetProperty(idparam).StringValue;
                }
                catch (Exception ex)
                {
                    logger.LogError("IsAllowSet(): sleepLevelDependancyValue error:", ex);
                }

                // The inner operator normally answers Yes or No, and the upper-casing makes the
                // compare ignore case. No allows the set; Yes or an empty value blocks it.
                return !string.IsNullOrEmpty(sleepLevelDependancyValue) && !"YES".Equals(sleepLevelDependancyValue.ToUpper());
            }

            return true;
        }

        Dictionary<int, RequestResult> IComplexProperty.RelatedProps
        {
            set { _relatedProperties = value; }
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            // The permission is recomputed on every set, which means a fresh read of this property
            // and, for logic type 1, of the fax dependency.
            AllowSet = IsAllowSet(idparam);
            return base.SetProperty(idparam, value);
        }
    }
}
