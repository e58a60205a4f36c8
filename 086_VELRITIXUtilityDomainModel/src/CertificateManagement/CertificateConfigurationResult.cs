/*
 * Reports certificate configuration for one device, serialized as
 * certificateConfigurationResponse: device id, serial number, a flag for whether that serial
 * number is valid, and per-upload results.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "certificateConfigurationResponse")]
    public class CertificateConfigurationResult
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "isValidSerialNumber")]
        public bool IsValidSerialNumber { get; set; }

        [DataMember(Name = "uploadResults")]
        public List<UploadConfigurationResult> UploadResults { get; set; }
    }
}
