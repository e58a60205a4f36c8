/*
 * Wraps a DeviceSettingsConfigurationInfo from the VELRITIX feature models with an optional delay
 * and a network type; ScheduleTaskRequest carries it as DeviceSettings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Device settings task definition.
    /// </summary>
    [DataContract(Name = "deviceSettingsTaskDefinition")]
    public class DeviceSettingsTaskDefinition
    {
        [DataMember(Name = "deviceSettingsConfigurationInfo")]
        public DeviceSettingsConfigurationInfo DeviceSettingsConfigurationInfo { get; set; }

        /// <summary>
        /// Nullable, so null means no delay was given, which is distinct from 0.
        /// </summary>
        [DataMember(Name = "delay")]
        public int? Delay { get; set; }

        [DataMember(Name = "networkType")]
        public string NetworkType { get; set; }
    }
}
