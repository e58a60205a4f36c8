using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// A value together with the text shown for it on the screen.
    /// </summary>
    [DataContract(Name = "uIValueInfo")]
    public class UIValueInfo
    {
        [DataMember(Name = "value")]
        public string Value { get; set; }

        [DataMember(Name = "shownValue")]
        public string ShownValue { get; set; }
    }
}
