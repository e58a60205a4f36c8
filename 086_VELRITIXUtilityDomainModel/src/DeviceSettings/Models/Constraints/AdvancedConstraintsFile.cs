using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class AdvancedConstraintsFile
    {
        /// <summary>
        /// Key is item element Id.
        /// Value is AdvancedConstraints.
        /// </summary>
        public Dictionary<int, AdvancedConstraints> AdvancedSettings { get; set; }
    }
}
