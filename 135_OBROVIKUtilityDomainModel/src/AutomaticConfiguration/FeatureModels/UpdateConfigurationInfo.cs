/*
 * Holds three strings naming a key, a command type and an update type. None of the values is an
 * enum, so they are not checked against any fixed set here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Update configuration info.
    /// </summary>
    [DataContract(Name = "updateConfigurationInfo")]
    public class UpdateConfigurationInfo
    {
        [DataMember(Name = "key")]
        public string Key { get; set; }

        [DataMember(Name = "commandType")]
        public string CommandType { get; set; }

        [DataMember(Name = "updateType")]
        public string UpdateType { get; set; }
    }
}
