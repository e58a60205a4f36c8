using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using FMAudit.Engine;
using FMAudit.Engine.Data;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using FmaDeviceStatus = OBROVIK.Utility.DomainModel.Device.Enums.FmaDeviceStatus;
using DevStatus = VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus;

namespace NetGW.AccessDevice.Competitor
{
    /// <summary>
    /// Reads one device's properties from the data the FMA engine collected for it. The data is
    /// collected on first use and kept until ClearCache; the engine only reads, so every write is
    /// refused.
    /// </summary>
    internal class FmaDeviceController : IFmaDeviceController
    {
        private const int DeviceStatusProperty = 5001;
        private const int ModelNameProperty = 5003;
        private const int BaseModelNameProperty = 5004;
        private const int SerialNumberProperty = 5012;
        private const int AssetNumberProperty = 5013;
        private const int SystemFirmwareProperty = 5014;
        private const int MacAddressProperty = 5016;
        private const int DeviceNameProperty = 5021;
        private const int PageCountProperty = 5036;
        private const int MonochromePageCountProperty = 5037;
        private const int FullColorPageCountProperty = 5039;
        private const int BrandNameProperty = 5041;
        private const int DescriptionProperty = 5042;
        private const int TonerCurrentLevelsProperty = 5550;

        private readonly Func<FMADevice> collect;
        private readonly string ipAddress;
        private Lazy<FMADevice> device;

        /// <summary>
        /// Collects the data of the network device at the adaptor's address.
        /// </summary>
        public FmaDeviceController(AdaptorParams adaptorParams)
        {
            if (!IPAddress.TryParse(adaptorParams.AdaptorSnmpParams.Address, out var address))
            {
                throw new ArgumentException("IP address not set");
            }

            this.ipAddress = address.ToString();
            EngineParameters engineParams = FMAHelper.ToEngineParameters(adaptorParams);
            this.collect = () =>
            {
                using (var proxy = FMAuditPool<FMAuditProxy>.HodlProxy)
                {
                    FMADevice collected = proxy.CollectDeviceData(address, engineParams);
                    FmaLogger.LogFmaData(collected);
                    return collected;
                }
            };
            this.device = new Lazy<FMADevice>(this.collect);
        }

        /// <summary>
        /// Reads a device whose data someone else collects (a USB device behind a local agent).
        /// </summary>
        public FmaDeviceController(Lazy<FMADevice> device)
        {
            this.device = device ?? throw new ArgumentNullException(nameof(device));
        }

        public string IpAddress => this.ipAddress ?? this.Device?.IPAddress;

        private FMADevice Device => this.device.Value;

        public Task<object> GetPropertyAsync(int propID)
        {
            return this.GetPropertyAsync(propID, null);
        }

        /// <summary>
        /// Throws PropertyNotSupportedException for a property the FMA data does not hold.
        /// </summary>
        public Task<object> GetPropertyAsync(int propID, Hashtable additionalParams)
        {
            return Task.Run(() => this.GetProperty(propID));
        }

        public Task<object> SetPropertyAsync(int propID, object val)
        {
            throw new NotSupportedException("The FMA engine does not write device properties.");
        }

        public Task<object> SetPropertyAsync(int propID, object val, Hashtable additionalParams)
        {
            throw new NotSupportedException("The FMA engine does not write device properties.");
        }

        public Task<List<object>> SetPropertiesAsync(Dictionary<int, object> props)
        {
            throw new NotSupportedException("The FMA engine does not write device properties.");
        }

        public Task<List<object>> SetPropertiesAsync(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            throw new NotSupportedException("The FMA engine does not write device properties.");
        }

        /// <summary>
        /// Data collected over the network is collected again on next use; data handed in from
        /// outside stays.
        /// </summary>
        public void ClearCache()
        {
            if (this.collect != null && this.device.IsValueCreated)
            {
                this.device = new Lazy<FMADevice>(this.collect);
            }
        }

        /// <summary>
        /// The engine has no wake-up call; reaching the device through a collection is what wakes
        /// it, so the data is collected if it is not yet there.
        /// </summary>
        public Task WakeUpAsync()
        {
            return Task.Run(() => this.Device);
        }

        public Task<DevStatus> GetDeviceStatusAsync()
        {
            return Task.Run(() => this.Device.PrinterErrorState.ToDeviceStatus());
        }

        /// <summary>
        /// The engine reports no state beyond the error flags read by GetDeviceStatusAsync.
        /// </summary>
        FmaDeviceStatus IFmaDeviceController.GetFmaDeviceStatus()
        {
            return FmaDeviceStatus.None;
        }

        private object GetProperty(int propID)
        {
            FMADevice d = this.Device;
            switch (propID)
            {
                case DeviceStatusProperty:
                    return d.PrinterErrorState.ToDeviceStatusString();
                case ModelNameProperty:
                case BaseModelNameProperty:
                    return d.Model;
                case SerialNumberProperty:
                    return d.SerialNumber;
                case AssetNumberProperty:
                    return d.AssetNumber;
                case SystemFirmwareProperty:
                    return d.FirmwareVersion;
                case MacAddressProperty:
                    return d.MacAddress;
                case DeviceNameProperty:
                    return d.HostName;
                case PageCountProperty:
                    return Meter(d, FMAMeterName.Total);
                case MonochromePageCountProperty:
                    return Meter(d, FMAMeterName.TotalMono);
                case FullColorPageCountProperty:
                    return Meter(d, FMAMeterName.TotalColor);
                case BrandNameProperty:
                    return d.Manufacturer;
                case DescriptionProperty:
                    return d.Description;
                case TonerCurrentLevelsProperty:
                    return new ArrayList(d.FMASupplies
                        .Where(s => string.Equals(s.ConsumableType, "Toner", StringComparison.OrdinalIgnoreCase))
                        .Select(s => (object)s.ConsumableLevel)
                        .ToList());
                default:
                    throw new PropertyNotSupportedException(propID);
            }
        }

        /// <summary>
        /// Null when the device reported no such meter.
        /// </summary>
        private static int? Meter(FMADevice d, FMAMeterName name)
        {
            FMAMeter meter = d.FMAMeters?.FirstOrDefault(m => m.Name == name);
            return meter == null ? (int?)null : (int)meter.Value;
        }
    }
}
