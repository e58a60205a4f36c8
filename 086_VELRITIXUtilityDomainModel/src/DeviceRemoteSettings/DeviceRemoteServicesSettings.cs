/*
 * Holds the remote services settings exchanged as a data contract: connection and protocol
 * choices, expiration, server certification with certificate and hash lists, revocation, remote
 * operation approval, an AI diagnostic switch, and HTTP/HTTPS proxy details. Almost every scalar
 * is nullable, so a value that was never supplied stays separate from an explicit false, zero or
 * enum member. Plain string fields hold the script address, proxy hosts and excluded domains as
 * given.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Utility.DomainModel.DeviceRemoteSettings
{
    [DataContract(Name = "remoteServicesSettings")]
    public class DeviceRemoteServicesSettings
    {
        /// <summary>
        /// Null means not supplied. For example, null and false are two different states for this
        /// flag.
        /// </summary>
        [DataMember(Name = "isUseRemoteServices")]
        public Boolean? IsUseRemoteServices { get; set; }
        
        [DataMember(Name = "dordalixCommunicationProtocol")]
        public DORDALIXProtocol? DORDALIXCommunicationProtocolService { get; set; }

        [DataMember(Name = "connectionMode")]
        public ConnectionMode? ConnectionMode { get; set; }

        [DataMember(Name = "isExpirationTime")]
        public Boolean? IsExpirationTime { get; set; }

        [DataMember(Name = "expirationTime")]
        public int? ExpirationTime { get; set; }

        [DataMember(Name = "isUseServerCertification")]
        public Boolean? IsUseServerCertification { get; set; }

        /// <summary>
        /// Starts as an empty list when the object is built with new, so callers can add entries
        /// without a null check.
        /// </summary>
        [DataMember(Name = "serverAutoCertificationList")]
        public List<string> ServerAutoCertification { get; set; } = new List<string>();

        [DataMember(Name = "revocationType")]
        public RevocationType? Revocation { get; set; }

        /// <summary>
        /// Same as the certification list: empty rather than null after construction with new.
        /// </summary>
        [DataMember(Name = "hashList")]
        public List<string> Hash { get; set; } = new List<string>();

        [DataMember(Name = "isRemoteOperation")]
        public Boolean? IsRemoteOperation { get; set; }

        [DataMember(Name = "remoteOperationApprover")]
        public RemoteOperationApprover? RemoteOperationApprover { get; set; }

        [DataMember(Name = "isUseAiDiagnosticService")]
        public Boolean? IsUseAiDiagnosticService { get; set; }

        [DataMember(Name = "isUseProxy")]
        public Boolean? IsUseProxy { get; set; }

        [DataMember(Name = "isAutomaticallyDetectProxy")]
        public Boolean? IsAutomaticallyDetectProxy { get; set; }

        [DataMember(Name = "isUseAutomaticConfigurationScript")]
        public Boolean? IsUseAutomaticConfigurationScript { get; set; }

        [DataMember(Name = "configurationScriptAddress")]
        public string ConfigurationScriptAddress { get; set; }

        [DataMember(Name = "proxyServerHttp")]
        public string ProxyServerHttp { get; set; }

        /// <summary>
        /// Nullable and unchecked, so any int is accepted as the HTTP port. The HTTPS port below
        /// works the same way.
        /// </summary>
        [DataMember(Name = "portNumberHttp")]
        public int? PortNumberHttp { get; set; }

        [DataMember(Name = "isSameProxyForAllProtocols")]
        public Boolean? IsSameProxyForAllProtocols { get; set; }

        [DataMember(Name = "proxyServerHttps")]
        public string ProxyServerHttps { get; set; }

        [DataMember(Name = "portNumberHttps")]
        public int? PortNumberHttps { get; set; }

        [DataMember(Name = "notUseProxyDomains")]
        public string NotUseProxyDomains { get; set; }

        /// <summary>
        /// Returns true and a null message for every instance, without reading any field.
        /// </summary>
        public Boolean IsValid(out string errorMessage)
        {
            errorMessage = null;
            return true;
        }

        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "isOnlyOCSPSupported")]
        public Boolean? IsOnlyOCSPSupported { get; set;}
    }
}
