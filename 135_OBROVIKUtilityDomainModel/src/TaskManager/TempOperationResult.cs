/*
 * Pairs a target string with a JSON result string; both properties are lowercase to match their
 * keys, and neither is parsed here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Temp operation result.
    /// </summary>
    [DataContract(Name = "tempOperationResult")]
    public class TempOperationResult
    {
        [DataMember(Name = "target")]
        public string target { get; set; }

        [DataMember(Name = "jsonResult")]
        public string jsonResult { get; set; }
    }
}
