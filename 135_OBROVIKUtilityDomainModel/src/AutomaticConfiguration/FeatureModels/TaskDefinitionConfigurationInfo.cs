using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Task definition configuration info.
    /// </summary>
    [DataContract(Name = "taskDefinitionConfigurationInfo")]
    public class TaskDefinitionConfigurationInfo
    {
        [DataMember(Name = "taskDefinition")]
        public ScheduleTaskRequest TaskDefinition { get; set; }

        [DataMember(Name = "commandType")]
        public string CommandType { get; set; }

        [DataMember(Name = "deviceRestartSequence")]
        public IEnumerable<DeviceRestartType> DeviceRestartSequence { get; set; }

        /// <summary>
        /// The device whose settings are replicated to the target devices.
        /// </summary>
        [DataMember(Name = "replicateDeviceId")]
        public string ReplicateDeviceId { get; set; }
    }
}
