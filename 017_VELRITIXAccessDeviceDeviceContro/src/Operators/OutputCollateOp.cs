/*
 * Maps the output collate mode feature to its device key and index, and passes the OutputCollate
 * type to the integer template base. It adds no behaviour of its own.
 */
using VELRITIX.AccessDevice.DeviceController.Core;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Output collate/non-collate provider
    /// </summary>
    public class OutputCollateOp : TemplateIntOp
    {
        public OutputCollateOp()
            : base
            (
                FeatureID.OUTPUT_COLLATE_MODE,
                "kmscnCollateMode",
                OperatorConstant.INDEX_OUTPUT_COLLATE_MODE,
                typeof(OutputCollate)
            )
        { }
    }
}
