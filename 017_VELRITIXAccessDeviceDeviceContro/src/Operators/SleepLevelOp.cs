using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The sleep level of the device (property 0x140b, kmSleepLevel) as an integer. It also
    /// judges for the component sleep status operators whether their status may be changed: not
    /// while the capability dependency (0x78b5) says the setting is read only, and not while the
    /// sleep level itself can't be read.
    /// </summary>
    public class SleepLevelOp : TemplateIntOp, IRelatedPropOp
    {
        private const int CAPABILITY_DEPENDENCY = 0x78b5;
        private const string READ_ONLY = "READ_ONLY";

        private Dictionary<int, RequestResult> relatedProperties;

        public SleepLevelOp() : base(0x140b, "kmSleepLevel", 1)
        {
        }

        public List<int> RelatedPropIDs => new List<int> { CAPABILITY_DEPENDENCY };

        public Dictionary<int, RequestResult> RelatedProps
        {
            set { relatedProperties = value; }
        }

        /// <summary>Whether the sleep status of the component propID may be set now.</summary>
        public bool IsAllowSet(object idparam, int propID)
        {
            if (relatedProperties != null
                && relatedProperties.TryGetValue(CAPABILITY_DEPENDENCY, out RequestResult dependency)
                && dependency != null && !dependency.isError() && READ_ONLY == dependency.StringValue)
            {
                return false;
            }
            RequestResult level = GetProperty(idparam);
            return level != null && !level.isError();
        }
    }
}
