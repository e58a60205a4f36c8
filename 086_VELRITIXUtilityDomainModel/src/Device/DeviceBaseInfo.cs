using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// The identifying and network fields of a device, as discovered and stored.
    /// </summary>
    [DataContract(Name = "deviceBaseInfo")]
    public class DeviceBaseInfo
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }

        [DataMember(Name = "assetNumber")]
        public string AssetNumber { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "mask")]
        public string Mask { get; set; }

        [DataMember(Name = "macAddress")]
        public string MacAddress { get; set; }

        [DataMember(Name = "defaultGateway")]
        public string DefaultGateway { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "brandName")]
        public string BrandName { get; set; }

        [DataMember(Name = "oemBrandName")]
        public string OemBrandName { get; set; }

        [DataMember(Name = "discoveredOn")]
        public DateTime? DiscoveredOn { get; set; }

        [DataMember(Name = "connectedOn")]
        public DateTime? ConnectedOn { get; set; }

        [DataMember(Name = "sysLocation")]
        public string SysLocation { get; set; }

        [DataMember(Name = "lastSeen")]
        public DateTime? LastSeen { get; set; }

        [DataMember(Name = "equipmentId")]
        public string EquipmentId { get; set; }

        [DataMember(Name = "status")]
        public VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus Status { get; set; }

        [DataMember(Name = "printSpeed")]
        public int? PrintSpeed { get; set; }

        [DataMember(Name = "importStatus")]
        public VELRITIX.Utility.DomainModel.ImportMinezo.Status ImportStatus { get; set; }

        [DataMember(Name = "wasteTonerBoxStatus")]
        public VELRITIX.Utility.DomainModel.Device.OptionalsFunctions.WasteTonerStatus WasteTonerBoxStatus { get; set; }

        /// <summary>
        /// The longest location the device model accepts; set by the service from the model.
        /// </summary>
        [DataMember(Name = "sysLocationMaxLength")]
        public int SysLocationMaxLength { get; set; }

        /// <summary>
        /// The latest toner levels; never null, so readers can fill it in place.
        /// </summary>
        [DataMember(Name = "toners")]
        public Toners Toners { get; set; } = new Toners();

        /// <summary>
        /// True when the device is of the own brand, in any letter case.
        /// </summary>
        public bool IsJalrovik()
        {
            return Filtter.DeviceFilterInfo.IsJalrovik(BrandName);
        }
    }
}
