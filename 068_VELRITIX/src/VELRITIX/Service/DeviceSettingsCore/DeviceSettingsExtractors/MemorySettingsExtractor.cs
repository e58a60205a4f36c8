/*
 * Builds a DeviceMemory from device property results keyed by numeric id. Capacity and free-space
 * values are read through GetIntValue, which turns a missing value, an error, -1 or 0 into null.
 * The RAM-disk flag comes from id 5085 as either an integer code or the text On/Off, and that
 * choice decides whether the 5086 capacity is multiplied by 1024. When the feature set is Lto, a
 * second block reads further ids through GetSafeValue and GetBooleanValue. That block overwrites
 * TotalMemory, RamDiskCapacity, MemoryCardCapacity and SdCardCapacity, and fills the used-size and
 * write-protect fields.
 */
namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    using VELRITIX.AccessDevice.DeviceController;
    using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
    using VELRITIX.Utility.DomainModel.Device;

    using Microsoft.Extensions.Logging;

    using OBROVIK.Utility.DomainModel.FeatureSupport;
    using OBROVIK.Utility.FeatureSupport;
    using OBROVIK.Utility.Ioc;

    /// <summary>
    /// The device memory setting extractor.
    /// </summary>
    public class MemorySettingsExtractor : ParallelPropertiesExtractor<DeviceMemory>
    {
        #region Constants and Fields
        
        private readonly Lazy<ILogger<MemorySettingsExtractor>> lazyLog = IoC.Instance().GetLazy<ILogger<MemorySettingsExtractor>>();

        private readonly Lazy<IFeatureStateProvider> featureStateProvider =
            IoC.Instance().GetLazy<IFeatureStateProvider>();

        /// <summary>
        /// The ten ids read outside the Lto block; the Lto block reads 5108 from this set plus
        /// other ids that are not listed here.
        /// </summary>
        private static readonly HashSet<int> _propertyIds = new HashSet<int>
                                                                {
                                                                    5010,
                                                                    5083,
                                                                    5082,
                                                                    5109,
                                                                    5108,
                                                                    5084,
                                                                    5183,
                                                                    5182,
                                                                    5085,
                                                                    5086
                                                                };

        /// <summary>
        /// Queries the feature state provider on each read; ExtractProperties reads it once per
        /// call.
        /// </summary>
        private bool IsUseNewFeatures => this.featureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.Lto;
        #endregion

        public override HashSet<int> PropertiesToExtract
        {
            get
            {
                return _propertyIds;
            }
        }

        public ILogger<MemorySettingsExtractor> log => this.lazyLog.Value;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MemorySettingsExtractor"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="ipAddress">
        /// The ip address.
        /// </param>
        public MemorySettingsExtractor(IDeviceController controller, string ipAddress)
            : base(controller, ipAddress)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Extract properties
        /// </summary>
        /// <param name="hashResult">
        /// The hash Result.
        /// </param>
        /// <returns>
        /// The <see cref="DeviceMemory"/>.
        /// </returns>
        public override DeviceMemory ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            this.log.LogDebug("Start extract memory settings. Ip - {0}", this.ip);
            var deviceMemory = new DeviceMemory();

            // GetIntValue is called with checkValues left true, so a reported 0 becomes null; a
            // device with no free space therefore shows null rather than 0.
            deviceMemory.TotalMemory = this.GetIntValue(hashResult, 5010);
            deviceMemory.HddssdFreeSpace = this.GetIntValue(hashResult, 5083);
            deviceMemory.HddssdCapacity = this.GetIntValue(hashResult, 5082);
            deviceMemory.MemoryCardFreeSpace = this.GetIntValue(hashResult, 5109);
            deviceMemory.MemoryCardCapacity = this.GetIntValue(hashResult, 5108);
            deviceMemory.OperationRomCapacity = this.GetIntValue(hashResult, 5084);
            deviceMemory.SdCardFreeSpace = this.GetIntValue(hashResult, 5183);
            deviceMemory.SdCardCapacity = this.GetIntValue(hashResult, 5182);

            hashResult.TryGetValue(5085, out var ramDiskResult);
            var reportsStateAsText = false;

            if (ramDiskResult != null && !ramDiskResult.isError())
            {
                // The integer is tested before the text, so IntegerValue 0 gives true even if the
                // text is "Off"; codes other than 0 and 2 with no On/Off text leave RamDisk
                // unassigned.
                if (ramDiskResult.IntegerValue == 0
                    || (ramDiskResult.StringValue != null && ramDiskResult.StringValue == "On"))
                {
                    deviceMemory.RamDisk = true;
                }
                else if (ramDiskResult.IntegerValue == 2
                         || (ramDiskResult.StringValue != null && ramDiskResult.StringValue == "Off"))
                {
                    deviceMemory.RamDisk = false;
                }

                // True only when the integer is -1 and the text is On or Off, which marks a result
                // that carries its state only as text.
                reportsStateAsText = ramDiskResult.IntegerValue == -1
                        && ramDiskResult.StringValue != null
                        && (ramDiskResult.StringValue == "On" || ramDiskResult.StringValue == "Off");
            }
            else
            {
                // A missing or error result sets RamDisk to null explicitly, which is distinct
                // from the unassigned case above.
                deviceMemory.RamDisk = null;
            }

            var ramDiskCapacity = this.GetIntValue(hashResult, 5086);
            if (ramDiskCapacity != null && reportsStateAsText)
            {
                // For example, a capacity of 4 reported together with a text state becomes 4096,
                // while the same 4 with an integer state stays 4.
                deviceMemory.RamDiskCapacity = ramDiskCapacity * 1024;
            }
            else
            {
                deviceMemory.RamDiskCapacity = ramDiskCapacity;
            }

            // This block runs after the steps above, so its values replace the earlier
            // TotalMemory, RamDiskCapacity (including any 1024 scaling), MemoryCardCapacity and
            // SdCardCapacity, while HddssdFreeSpace and the other earlier fields are kept.
            if (this.IsUseNewFeatures)
            {
                deviceMemory.TotalMemory = GetSafeValue(hashResult, 10000115);
                deviceMemory.TotalMemoryUsedSize = GetSafeValue(hashResult, 10000116);
                deviceMemory.TotalMemoryWriteProtect = this.GetBooleanValue(hashResult, 10000117);
                deviceMemory.RamDiskCapacity = GetSafeValue(hashResult, 10000112);
                deviceMemory.RamDiskUsedSize = GetSafeValue(hashResult, 10000113);
                deviceMemory.RamDiskWriteProtect = this.GetBooleanValue(hashResult, 10000114);
                // Rereads 5108 through GetSafeValue, so a capacity of 0, which GetIntValue turned
                // into null, is now kept as 0.
                deviceMemory.MemoryCardCapacity = GetSafeValue(hashResult, 5108);
                deviceMemory.MemoryCardUsedSize = GetSafeValue(hashResult, 10000107);
                deviceMemory.MemoryCardWriteProtect = this.GetBooleanValue(hashResult, 10000108);
                deviceMemory.SdCardCapacity = GetSafeValue(hashResult, 10000118);
                deviceMemory.SdCardUsedSize = GetSafeValue(hashResult, 10000119);
                deviceMemory.SdCardWriteProtect = this.GetBooleanValue(hashResult, 10000120);
                deviceMemory.HddCapacity = GetSafeValue(hashResult, 10000109);
                deviceMemory.HddUsedSize = GetSafeValue(hashResult, 10000110);
                deviceMemory.HddWriteProtect = this.GetBooleanValue(hashResult, 10000111);
                deviceMemory.SsdCapacity = GetSafeValue(hashResult, 10000121);
                deviceMemory.SsdUsedSize = GetSafeValue(hashResult, 10000122);
                deviceMemory.SsdWriteProtect = this.GetBooleanValue(hashResult, 10000123);
                deviceMemory.UsbCapacity = GetSafeValue(hashResult, 10000124);
                deviceMemory.UsbUsedSize = GetSafeValue(hashResult, 10000125);
                deviceMemory.UsbWriteProtect = this.GetBooleanValue(hashResult, 10000126);
            }
            
            this.log.LogDebug("Finished extract memory settings. Ip - {0}", this.ip);
            return deviceMemory;
        }

        /// <summary>
        /// Returns true when the text is "On" or the integer is 1, and false in every other case,
        /// including a missing or error result, so it never yields null.
        /// </summary>
        private bool? GetBooleanValue(ConcurrentDictionary<int, RequestResult> hashResult, int propertyId)
        {
            hashResult.TryGetValue(propertyId, out var ramDiskResult);
            var isWriteProtect = false;
            if (ramDiskResult is {} && !ramDiskResult.isError())
            {
                if (ramDiskResult.StringValue != null
                    && ramDiskResult.StringValue == "On")
                {
                    isWriteProtect = true;
                }
                else if (ramDiskResult.IntegerValue == 1)
                {
                    isWriteProtect = true;
                }
            }

            return isWriteProtect;
        }

        /// <summary>
        /// Yields IntegerValue only for a present, non-error result whose value is not -1, and also
        /// not 0 while checkValues is true; for example, 0 gives null by default and 0 when
        /// checkValues is false.
        /// </summary>
        private int? GetIntValue(ConcurrentDictionary<int, RequestResult> hashResult, int propertyId, bool checkValues = true)
        {
            hashResult.TryGetValue(propertyId, out var result);
            if (result == null)
            {
                this.log.LogDebug("DeviceController RequestResult for DevicePropertyId - {0} is null", propertyId);
                return null;
            }

            if (!result.isError())
            {
                if (result.IntegerValue != -1)
                {
                    if (!checkValues || result.IntegerValue != 0)
                    {
                        return result.IntegerValue;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike GetIntValue, this checks Type rather than the value, so any integer, including 0
        /// and -1, is returned as long as Type is not -1.
        /// </summary>
        private int? GetSafeValue(ConcurrentDictionary<int, RequestResult> hashResult, int propertyId)
        {
            hashResult.TryGetValue(propertyId, out var result);
            if (result == null)
            {
                this.log.LogDebug("DeviceController RequestResult for DevicePropertyId - {0} is null", propertyId);
                return null;
            }

            // An error result or a Type of -1 both give null.
            if (!result.isError() && result.Type != -1)
            {
                return result.IntegerValue;
            }

            return null;
        }
        #endregion
    }
}
