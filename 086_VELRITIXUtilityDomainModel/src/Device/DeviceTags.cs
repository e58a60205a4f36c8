/*
 * Holds a device's tags and joins them with commas for text output. The data counts as valid only
 * when the list exists and no tag is longer than 128 characters, so 128 itself passes and 129
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    [DataContract(Name = "deviceTags")]
    public class DeviceTags
    {
        [DataMember(Name = "tags")]
        public IEnumerable<string> Tags { get; set; }

        public bool IsValidData()
        {
            if (Tags == null) return false;
            return !Tags.Any(x => x.Length > 128);
        }

        public override string ToString()
        {
            return Tags != null ? String.Join(",", Tags) : null;
        }
    }
}
