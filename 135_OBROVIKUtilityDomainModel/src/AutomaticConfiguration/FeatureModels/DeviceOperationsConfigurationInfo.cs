/*
 * Carries a single device identifier as a string, serialized as "replicateDeviceId"; it is null
 * when not set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Device operations configuration info.
    /// </summary>
    [DataContract(Name = "deviceOperationsConfigurationInfo")]
    public class DeviceOperationsConfigurationInfo
    {
        [DataMember(Name = "replicateDeviceId")]
        public string ReplicateDeviceId { get; set; }
    }
}
