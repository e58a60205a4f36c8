/*
 * Exposes the output offset mode feature through the integer template, but only while a finisher
 * is connected. The caller pushes related-property results in through the explicit interface
 * setter before GetProperty or SetProperty runs, because both methods read that dictionary. Under
 * PJL logic the finisher check is skipped: reads go straight to the base and writes are allowed.
 * Under any other logic, a read returns null and a write runs with AllowSet false unless the
 * finisher entry is exactly "Yes".
 */
using IPropertyRelatedOp = VELRITIX.AccessDevice.DeviceController.Operators.IRelatedPropOp;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.DomainModels;
using VELRITIX.AccessDevice.DeviceController.Core.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    class OffsetOp : TemplateIntOp, IPropertyRelatedOp
    {
        /// <summary>
        /// FINISHER_CONNECTED is the one property this operator depends on. A new list is built on
        /// each access.
        /// </summary>
        public List<int> RelatedPropIDs => new List<int>
        {
            FeatureID.FINISHER_CONNECTED
        };

        private Dictionary<int, RequestResult> _relatedProperties;

        public OffsetOp()
            : base
            (
                FeatureID.OUTPUT_OFFSET_MODE,
                "kmcpyOffsetMode",
                OperatorConstant.INDEX_OUTPUT_OFFSET_MODE,
                typeof(OutputOffset)
            )
        { }

        Dictionary<int, RequestResult> IPropertyRelatedOp.RelatedProps
        {
            set
            {
                // The dictionary is stored as given. IsFinisherAttached indexes it directly, so it
                // must hold a FINISHER_CONNECTED key before any non-PJL get or set.
                _relatedProperties = value;
            }
        }

        private bool IsFinisherAttached(object idparam)
        {
            RequestResult finisherConnected = _relatedProperties[FeatureID.FINISHER_CONNECTED];
            // The comparison is ordinal and case-sensitive, so "yes" or "Yes " counts as not
            // attached. A null entry also counts as not attached.
            return (finisherConnected != null) && (string.CompareOrdinal(finisherConnected.StringValue, "Yes") == 0);
        }

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult result = null;
            if (logicType != OperatorConstant.PJL)
            {
                if (IsFinisherAttached(idparam))
                {
                    result = base.GetProperty(idparam);
                }
            }
            else
            {
                result = base.GetProperty(idparam);
            }

            return result;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (logicType != OperatorConstant.PJL)
            {
                // AllowSet is assigned on every call, so a value left by an earlier call does not
                // carry into this one.
                AllowSet = IsFinisherAttached(idparam);
            }
            else
            {
                AllowSet = true;
            }

            return base.SetProperty(idparam, value);
        }
    }
}
