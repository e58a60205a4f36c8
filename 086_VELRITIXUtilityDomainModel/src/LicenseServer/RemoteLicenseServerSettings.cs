/*
 * Settings for reaching a remote license server: an address, a system identifier, a password and a
 * force flag, each serialized as a string.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer
{
    [DataContract]
    public sealed class RemoteLicenseServerSettings
    {
        [DataMember(Name = "url")]
        public string Url { get; set; }

        [DataMember(Name = "systemId")]
        public string SystemId { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "forceFlag")]
        public string ForceFlag { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, and because every property is a string, the copy
        /// shares no mutable state with the source.
        /// </summary>
        public RemoteLicenseServerSettings Clone()
        {
            return MemberwiseClone() as RemoteLicenseServerSettings;
        }

        /// <summary>
        /// Password is left out of the returned text.
        /// </summary>
        public override string ToString()
        {
            return $"Url {Url}, SystemId {SystemId} ForceFlag {ForceFlag}";
        }
    }
}
