/*
 * Adds to a device's map position what the map shows about it: network address, host name, model,
 * serial number, status, a USB flag and its state on the map.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.MapView
{
    [DataContract]
    public class DeviceOnMap : DeviceCoordinates
    {
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Status and StateOnMap use different types, DeviceStatus and DeviceOnMapState, and are
        /// serialized under separate keys.
        /// </summary>
        [DataMember(Name = "status")]
        public DeviceStatus Status { get; set; }

        [DataMember(Name = "isUsbDevice")]
        public bool IsUsbDevice { get; set; }

        [DataMember(Name = "stateOnMap")]
        public DeviceOnMapState StateOnMap { get; set; }
    }
}
