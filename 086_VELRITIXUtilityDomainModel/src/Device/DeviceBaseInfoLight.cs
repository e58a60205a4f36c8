/*
 * A serialisable device summary whose DataMember names fix the camelCase JSON keys, so renaming a
 * property keeps the wire format but changing a Name changes it.
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The few identifying fields of a device (id, address, model, serial number).
    /// </summary>
    [DataContract(Name = "deviceBaseInfoLight")]
    public class DeviceBaseInfoLight
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }

        /// <summary>
        /// A plain bool, so a missing value reads as false; every other member is a string and may
        /// be null.
        /// </summary>
        [DataMember(Name = "isLocalDeviceAgent")]
        public bool IsLocalDeviceAgent { get; set; }

        [DataMember(Name = "brandName")]
        public string BrandName { get; set; }
    }
}
