/*
 * Carries event arguments as a single string value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event
{
    /// <summary>
    /// Application event args.
    /// </summary>
    [DataContract(Name = "applicationEventArgs")]
    public class ApplicationEventArgs
    {
        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
