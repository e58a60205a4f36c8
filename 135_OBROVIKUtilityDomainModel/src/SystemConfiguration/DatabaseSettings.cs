/*
 * Carries the connection details for one database as a data contract: kind, name, server, optional
 * port, credentials, domain and command timeout, each written under the camelCase key given in its
 * DataMember attribute.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// Database settings.
    /// </summary>
    [DataContract(Name = "databaseSettings")]
    public class DatabaseSettings
    {
        [DataMember(Name = "databaseType")]
        public DatabaseType DatabaseType { get; set; }

        [DataMember(Name = "databaseName")]
        public DatabaseName DatabaseName { get; set; }

        [DataMember(Name = "server")]
        public string Server { get; set; }

        /// <summary>
        /// Nullable, so an absent port stays null rather than 0 and can be told apart from an
        /// explicit value.
        /// </summary>
        [DataMember(Name = "portNumber")]
        public int? PortNumber { get; set; }

        [DataMember(Name = "userID")]
        public string UserID { get; set; }

        /// <summary>
        /// Serialized with the other members, so any written copy of this object carries it.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "domainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// Command timeout in seconds for long queries; 0 keeps the provider's default.
        /// </summary>
        [DataMember(Name = "commandTimeout")]
        public int CommandTimeout { get; set; }
    }
}
