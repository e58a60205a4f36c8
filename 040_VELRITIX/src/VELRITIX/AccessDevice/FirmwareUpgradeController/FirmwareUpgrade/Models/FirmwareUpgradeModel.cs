using Buffers;
using VELRITIX.AccessDevice.DeviceController.Core.ConfigurationOperations.Ndp;
using VELRITIX.AccessDevice.DeviceController.Core.Snmp;
using VELRITIX.Utility.DomainModel.Common;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Common.Logger;
using OBROVIK.Utility.Common.Logger.Factories;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    /// <summary>
    /// This is FirmwareUpgradeModel it holds the FirmwareUpgradeModel information.
    /// </summary>
    public class FirmwareUpgradeModel
    {
        /// <summary>
        /// Cache for the AdaptorParams getter; stays null until the property is first read, and is
        /// never reset afterwards.
        /// </summary>
        private AdaptorParams _adaptorParams;

        /// <summary>
        /// Gets or sets the model brand name.
        /// </summary>
        public string BrandName { get; set; }

        /// <summary>
        /// Gets or sets the model serial number.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the model descripption.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets the model name for the UI.
        /// </summary>
        public string UiModelName { get; set; }

        /// <summary>
        /// Gets or sets the ip adderss
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// Gets or sets discovery parameters.
        /// </summary>
        public CommunicationParams DiscoveryParams { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets the access parameters.
        /// </summary>
        public AdaptorParams AdaptorParams
        {
            get
            {
                // Built once and then reused, so later changes to IpAddress, DiscoveryParams or
                // the identity properties do not reach an already built AdaptorParams.
                if (_adaptorParams == null)
                {
                    // IpAddress is passed as it stands when the property is first read, so it
                    // should be set before any code asks for AdaptorParams.
                    var paramss = new AdaptorParams(IpAddress);
                    var factory = new FirmwareUpgradeModelHelper();
                    // SNMP and login parameters take the whole model, so they read whatever
                    // identity and DiscoveryParams values it holds at this moment.
                    paramss.AdaptorSnmpParams = factory.GetSnmpParams(this);
                    paramss.AdaptorFtpParams = factory.GetFtpParams(IpAddress,DiscoveryParams);
                    paramss.AdaptorLoginParams = factory.GetLoginParams(this);
                    // SOAP parameters receive the partly built paramss, so the SNMP, FTP and login
                    // parameters above must be assigned before this call.
                    paramss.AdaptorSoapParams = factory.GetSoapParams(this, paramss, DiscoveryParams);
                    // TCP parameters are built last; nothing above depends on them.
                    paramss.AdaptorTcpParams = factory.GetTcpParams(IpAddress, DiscoveryParams);
                    // Stored only after every parameter set is built, so an exception from the
                    // factory leaves the cache null and the next read tries again.
                    _adaptorParams = paramss;
                }
                return _adaptorParams;
            }
        }

        /// <summary>
        /// Communication parameters.
        /// </summary>
        public class CommunicationParams
        {
            /// <summary>
            /// Gets or sets tcp ip port.
            /// </summary>
            public int TcpIpPort { get; set; }

            /// <summary>
            /// Gets or sets communication timeout.
            /// </summary>
            public int CommunicationTimeout { get; set; }

            /// <summary>
            /// Gets or sets SNMP retries.
            /// </summary>
            public int SnmpRetries { get; set; }

            /// <summary>
            /// Gets or sets read community string.
            /// </summary>
            public string ReadCommunity { get; set; }

            /// <summary>
            /// Gets or sets write community strings.
            /// </summary>
            public string WriteCommunity { get; set; }

            /// <summary>
            /// Gets or sets whether use snmpv3.
            /// </summary>
            public bool UserSnmpv3 { get; set; }

            /// <summary>
            /// Gets or sets user name.
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// Gets or sets password.
            /// </summary>
            public string Password { get; set; }

            /// <summary>
            /// Gets or sets privacy password.
            /// </summary>
            public string PrivacyPassword { get; set; }

            /// <summary>
            /// Gets or sets authentication mode.
            /// </summary>
            public string AuthMode { get; set; }

            /// <summary>
            /// Gets or sets privacy.
            /// </summary>
            public string Privacy { get; set; }

            /// <summary>
            /// Gets or sets hash.
            /// </summary>
            public string Hash { get; set; }

            /// <summary>
            /// Gets or sets whether use ssl.
            /// </summary>
            public bool UseSsl { get; set; }

            /// <summary>
            /// Gets or sets device login.
            /// </summary>
            public string DeviceLogin { get; set; }

            /// <summary>
            /// Gets or sets device password.
            /// </summary>
            public string DevicePass { get; set; }

            /// <summary>
            /// Gets or sets command center password.
            /// </summary>
            public string CommandCenterPassword { get; set; }

            /// <summary>
            /// Gets or sets login type.
            /// </summary>
            public string LoginType { get; set; }

        }

        /// <summary>
        /// Returns the model string representation.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current model.</returns>
        public override string ToString()
        {
            // The IP address is included so log lines can tell apart devices that share a model
            // name.
            return $@"Model name - <{ModelName}>, IP adderss - <{IpAddress}>";
        }
    }
}
