/*
 * Holds the remote license server settings, serialized under the key licenseServer.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer
{
    [DataContract]
    public sealed class LicenseServerConfigurationModel
    {
        [DataMember(Name = "licenseServer")]
        public RemoteLicenseServerSettings LicenseServer { get; set; }

        /// <summary>
        /// Replaces only a null LicenseServer with empty settings, so settings that are already
        /// present are kept as they are.
        /// </summary>
        public void SetDefaults()
        {
            if (LicenseServer == null)
            {
                LicenseServer = new RemoteLicenseServerSettings();
            }
        }
    }
}
