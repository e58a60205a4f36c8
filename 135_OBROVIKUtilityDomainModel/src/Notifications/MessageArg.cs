/*
 * Holds one message argument as a string, plus a flag telling whether that string is a resource
 * key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// Message arg.
    /// </summary>
    [DataContract(Name = "messageArg")]
    public class MessageArg
    {
        [DataMember(Name = "value")]
        public string Value { get; set; }

        [DataMember(Name = "isResourceKey")]
        public bool IsResourceKey { get; set; }
    }
}
