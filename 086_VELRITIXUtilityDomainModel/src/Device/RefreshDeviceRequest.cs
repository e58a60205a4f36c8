using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// refresh device data
    /// </summary>
    public class RefreshDeviceRequest
    {
        /// <summary>
        /// Target ids to refresh. 
        /// </summary>
        public IEnumerable<string> TargetIds { get; set; }

        /// <summary>
        /// Target type to refresh (device, model, group...). 
        /// </summary>
        public TargetType TargetType { get; set; }

        /// <summary>
        /// Categories to refresh. 
        /// </summary>
        public IEnumerable<OperationType> Categories { get; set; }
    }
}
