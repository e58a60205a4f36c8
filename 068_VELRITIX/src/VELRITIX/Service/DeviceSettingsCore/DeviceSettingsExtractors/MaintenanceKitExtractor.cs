/*
 * Builds a list of DeviceMaintenanceKit entries from five vector-valued results fetched together
 * for the device. The vector of result 60345 decides how many kits there are. Each index i takes
 * the i-th element of the other four vectors to fill type, name, utilization and the two counters,
 * and result 60319 also picks the display name from MkitNames. Errors are logged with the ip and
 * rethrown to the caller.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.Common.Logging.Concrete;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class MaintenanceKitExtractor : ParallelPropertiesExtractor<List<DeviceMaintenanceKit>>
    {
        /// <summary>
        /// Indexed by the kit type value from result 60319: type 0 gives "Maintenance Kit", type 2
        /// gives "Maintenance Kit B", type 14 gives "Document Processor".
        /// </summary>
        private static readonly string[] MkitNames =
        {
            "Maintenance Kit",
            "Maintenance Kit A",
            "Maintenance Kit B",
            "Maintenance Kit C",
            "Maintenance Kit D",
            "Maintenance Kit E",
            "MP Tray",
            "Cassette 1",
            "Cassette 2",
            "Cassette 3",
            "Cassette 4",
            "Cassette 5",
            "Cassette 6",
            "Cassette 7",
            "Document Processor"
        };

        private readonly Lazy<ILogger<MaintenanceKitExtractor>> _logger = IoC.Instance().GetLazy<ILogger<MaintenanceKitExtractor>>();
        private ILogger<MaintenanceKitExtractor> Logger => _logger.Value;

        public MaintenanceKitExtractor(IDeviceController controller, string ip) : base(controller, ip)
        {
        }

        public override HashSet<int> PropertiesToExtract => _propertiesToExtract;

        private static readonly HashSet<int> _propertiesToExtract = 
            new HashSet<int> { 60345, 60319, 60344, 60320, 60321 };

        public override List<DeviceMaintenanceKit> ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            Logger.LogDebug("Start extract maintenance kit. Ip - {0}", ip);
            var kitList = new List<DeviceMaintenanceKit>();
            try
            {
                // TryGetValue leaves a missing result as null; a missing optional result then
                // gives -1, or an empty name, for every kit instead of an error.
                hashResult.TryGetValue(60345, out var maintKitLifeIsEnabled);
                hashResult.TryGetValue(60319, out var maintKitName);
                hashResult.TryGetValue(60344, out var maintKitLifeCount);
                hashResult.TryGetValue(60320, out var maintPmCountCur);
                hashResult.TryGetValue(60321, out var maintPmCountPreset);
                // Without the driving vector the method returns null, not an empty list; a present
                // but empty vector gives an empty list.
                if (maintKitLifeIsEnabled == null || maintKitLifeIsEnabled.VectorValue == null)
                {
                    return null;
                }

                // Example: a driving vector of three entries yields three kits, reading indexes 0
                // to 2 of each other vector present.
                for (int i = 0; i < maintKitLifeIsEnabled.VectorValue.Count; i++)
                {
                    var maintenanceKit = new DeviceMaintenanceKit
                                             {
                                                 MKitType = maintKitName == null ? -1 : Convert.ToInt32(maintKitName.VectorValue[i]),
                                                 MKitName = maintKitName == null ? string.Empty : MkitNames[Convert.ToInt32(maintKitName.VectorValue[i])],
                                                 MKitUtilization = maintKitLifeCount == null ? -1 : Convert.ToInt32(maintKitLifeCount.VectorValue[i]),
                                                 MKitCurrentCounter = maintPmCountCur == null ? -1 : Convert.ToInt32(maintPmCountCur.VectorValue[i]),
                                                 MKitPresetCounter = maintPmCountPreset == null ? -1 : Convert.ToInt32(maintPmCountPreset.VectorValue[i])
                                             };
                    kitList.Add(maintenanceKit);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError($"ExtractProperties() ip={ip}, occurred error = {ex}");
                // Rethrows after logging, so the caller still receives the original exception and
                // stack trace.
                throw;
            }

            Logger.LogDebug("Finished extract maintenance kit. Ip - {0}", ip);
            return kitList;
        }
    }
}
