using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.GWSetup
{
    /// <summary>
    /// The proxy found in the system settings.
    /// </summary>
    [DataContract(Name = "autoDetectProxy")]
    public class AutoDetectProxy
    {
        [DataMember(Name = "host")]
        public string Host { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }
    }
}
