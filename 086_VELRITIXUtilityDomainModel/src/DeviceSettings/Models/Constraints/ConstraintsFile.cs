/*
 * Root object of constraints data: property constraints keyed by integer.
 */
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class ConstraintsFile
    {
        public Dictionary<int, PropertyConstraints> Properties { get; set; }
    }
}
