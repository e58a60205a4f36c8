/*
 * Records one change of a tracked property, with its old and new value as strings and a timestamp.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace OBROVIK.Utility.DomainModel.Polling
{
    /// <summary>
    /// Property changed info.
    /// </summary>
    [DataContract(Name = "propertyChangedInfo")]
    public class PropertyChangedInfo
    {
        [DataMember(Name = "property")]
        public TrackedProperty Property { get; set; }

        [DataMember(Name = "oldValue")]
        public string OldValue { get; set; }

        [DataMember(Name = "newValue")]
        public string NewValue { get; set; }

        /// <summary>
        /// A long value; its unit is not fixed here.
        /// </summary>
        [DataMember(Name = "timestamp")]
        public long Timestamp { get; set; }
    }
}
