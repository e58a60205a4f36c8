/*
 * Exposes page delivery orientation as an integer array feature with AllowSet false. It supplies a
 * table that gives text for device values 3 and 4, and its GetProperty override only forwards to
 * the base.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class OutputOrientationOp : TemplateIntArrayOp
    {
        public OutputOrientationOp()
            : base
            (
                FeatureID.OUTPUT_PAGEDELIVERYORIENTATION,
                "prtOutputPageDeliveryOrientation",
                OperatorConstant.INDEX_OUTPUT_PAGEDELIVERYORIENTATION
            )
        {
            // AllowSet is cleared in the constructor, so this operator starts with writes
            // disallowed.
            this.AllowSet = false;
            Dictionary<int, string> dic = new Dictionary<int, string>();

            dic.Add(3, "Face up");
            dic.Add(4, "Face down");
            setValuesTable(dic);
        }
        /// <summary>
        /// The override adds nothing, so reads behave exactly as in TemplateIntArrayOp.
        /// </summary>
        public override RequestResult GetProperty(object idparam)

        {
            return base.GetProperty(idparam);
        }
    }
}
