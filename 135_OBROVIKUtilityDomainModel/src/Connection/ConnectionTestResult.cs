/*
 * Reports a connection test as a status, a description, the tested connection string and a
 * suggestion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Connection
{
    /// <summary>
    /// Connection test result.
    /// </summary>
    [DataContract(Name = "connectionTestResult")]
    public class ConnectionTestResult
    {
        [DataMember(Name = "status")]
        public Status Status { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        /// <summary>
        /// The connection string is sent back as given and is part of the serialized output.
        /// </summary>
        [DataMember(Name = "connectionString")]
        public string ConnectionString { get; set; }

        [DataMember(Name = "suggestion")]
        public string Suggestion { get; set; }
    }
}
