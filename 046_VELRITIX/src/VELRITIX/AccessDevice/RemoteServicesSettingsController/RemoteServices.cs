using System.Collections.Generic;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Models;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// Settings read from or written to a device's remote service page; every value is nullable so
    /// an unset field can be told apart from false or zero.
    /// </summary>
    public class RemoteServices
    {
        /// <summary>
        /// Remote setting -> Remote status setting ->  Remote service
        /// </summary>
        public bool? RemoteServicesEnable { get; set; }

        /// <summary>
        /// Remote settings -> Remote mode switching setting -> Mode switching
        /// </summary>
        public ConnectionModeType? ConnectionMode { get; set; }

        /// <summary>
        /// Remote setting -> Expiration setting
        /// </summary>
        public bool? ExpirationTimeSetting { get; set; }

        /// <summary>
        /// Remote setting -> Expiration setting -> Expiration time
        /// </summary>
        public int? ExpirationTime { get; set; }

        /// <summary>
        /// Remote setting -> Hash
        /// </summary>
        public List<HashType> Hash { get; set; } = new List<HashType>();

        /// <summary>
        /// Remote setting -> Certification setting -> Server certificate validation level
        /// </summary>
        public ServerCertificationType? ServerAutoCertification { get; set; }

        /// <summary>
        /// Remote setting -> Certification setting -> Revocation
        /// </summary>
        public VELRITIX.Utility.DomainModel.DeviceRemoteSettings.RevocationType? Revocation { get; set; }

        /// <summary>
        /// Remote setting -> Certification setting -> Server certification
        /// </summary>
        public OnOffType? ServerCertification { get; set; }
    }
}
