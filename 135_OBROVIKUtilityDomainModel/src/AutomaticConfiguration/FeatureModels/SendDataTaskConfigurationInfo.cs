/*
 * Holds an enabled flag, a list of device identifiers and a block of XML data as a string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Send data task configuration info.
    /// </summary>
    [DataContract(Name = "sendDataTaskConfigurationInfo")]
    public class SendDataTaskConfigurationInfo
    {
        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }

        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }

        /// <summary>
        /// The XML arrives as plain text; nothing here parses or checks it.
        /// </summary>
        [DataMember(Name = "xmlData")]
        public string XmlData { get; set; }
    }
}
