/*
 * Holds six nullable support flags for remote service features, each serialized under its data
 * contract name. A null flag leaves support unstated, which is different from an explicit false.
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRemoteSettings
{
    [DataContract(Name = "rssConstraints")]
    public class RSSConstraints
    {
        [DataMember(Name = "isAiDiagnosticServiceSupported")]
        public Boolean? IsAiDiagnosticServiceSupported { get; set; }

        [DataMember(Name = "isConnectionModeSupported")]
        public Boolean? IsConnectionModeSupported { get; set; }

        [DataMember(Name = "isProxySettingsSupported")]
        public Boolean? IsProxySettingsSupported { get; set; }

        [DataMember(Name = "isRemoteOperationSupported")]
        public Boolean? IsRemoteOperationSupported { get; set; }

        [DataMember(Name = "isServerCertificationSupported")]
        public Boolean? IsServerCertificationSupported { get; set; }

        [DataMember(Name = "isDORDALIXCommunicationProtocolSupported")]
        public Boolean? IsDORDALIXCommunicationProtocolSupported { get; set; }
    }
}
