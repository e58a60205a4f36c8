using System;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device.Filtter
{
    /// <summary>
    /// Device fields that decide which operations a device supports (model, brand, status).
    /// </summary>
    [DataContract(Name = "deviceFilterInfo")]
    public class DeviceFilterInfo
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "status")]
        public DeviceStatus Status { get; set; }

        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }

        [DataMember(Name = "brandName")]
        public string BrandName { get; set; }

        [DataMember(Name = "isDeleted")]
        public bool IsDeleted { get; set; }

        [DataMember(Name = "isConnectedViaLocalDeviceAgent")]
        public bool IsConnectedViaLocalDeviceAgent { get; set; }

        private const string JalrovikBrand = "JALROVIK";

        /// <summary>
        /// The model name that selects the device controller: the base model when it is known,
        /// otherwise the reported model.
        /// </summary>
        public string GetResultModelName()
        {
            return string.IsNullOrEmpty(BaseModelName) ? ModelName : BaseModelName;
        }

        /// <summary>
        /// True when this device is of the own brand.
        /// </summary>
        public bool IsJalrovik()
        {
            return IsJalrovik(BrandName);
        }

        /// <summary>
        /// True when <paramref name="brandName"/> names the own brand, in any letter case.
        /// </summary>
        public static bool IsJalrovik(string brandName)
        {
            return !string.IsNullOrWhiteSpace(brandName) && brandName.ToUpperInvariant().Equals(JalrovikBrand);
        }
    }
}
