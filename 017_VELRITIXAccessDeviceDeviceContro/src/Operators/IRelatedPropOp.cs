using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// An operator whose value depends on other properties: the caller reads the properties
    /// named by RelatedPropIDs and hands their results in through RelatedProps before the call.
    /// </summary>
    public interface IRelatedPropOp
    {
        List<int> RelatedPropIDs { get; }

        Dictionary<int, RequestResult> RelatedProps { set; }
    }
}
