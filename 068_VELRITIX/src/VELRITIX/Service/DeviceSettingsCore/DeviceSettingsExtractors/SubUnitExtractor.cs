/*
 * Builds a device's sub-unit list from two parallel vector results matched by index. Property 6000
 * supplies each unit's Category and 6001 its Name. Example: 6000 = ["A", "B"] and 6001 = ["X",
 * "Y"] give units (Name X, Category A) and (Name Y, Category B). Null is returned when either
 * result is missing or an error, or when reading the vectors throws, in which case the exception
 * message is logged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;

/// <summary>
/// DeviceSettingsExtractor
/// Extract device info
/// </summary>
public class SubUnitExtractor : ParallelPropertiesExtractor<List<DeviceOptionUnit>>
{
    private readonly Lazy<ILogger<SubUnitExtractor>> _logger = IoC.Instance().GetLazy<ILogger<SubUnitExtractor>>();

    private static readonly HashSet<int> _propertiesToExtract = new HashSet<int>()
    {
        6000,
        6001,
    };

    public override HashSet<int> PropertiesToExtract => _propertiesToExtract;

    public SubUnitExtractor(IDeviceController controller, string ip) : base(controller, ip) { }

    public override List<DeviceOptionUnit> ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
    {
        _logger.Value.LogDebug("Start extract subunits. Ip={0}", ip);

        try
        {
            hashResult.TryGetValue(6000, out var absoluteUnitName);
            hashResult.TryGetValue(6001, out var unitName);

            // Both results must exist; if either is missing, null is returned before the vectors
            // are touched.
            if (absoluteUnitName is null || unitName is null)
            {
                _logger.Value.LogDebug("ExtractProperties Get device subunit return null. Ip - {0}",ip);
                return null;
            }

            _logger.Value.LogDebug("ExtractProperties ip={0}, absoluteUnitNames={1}", ip, absoluteUnitName.VectorValue);
            _logger.Value.LogDebug("ExtractProperties ip={0}, unitNames={1}", ip, unitName.VectorValue);

            // Error results fall through to the final null return. The "Finished" debug line is
            // written only on those failure paths, because the success path returns earlier.
            if (!absoluteUnitName.isError() && !unitName.isError())
            {
                List<DeviceOptionUnit> result = new List<DeviceOptionUnit>();

                // The loop is bounded by the 6000 vector, so extra 6001 entries are ignored. If
                // 6001 has fewer entries, or an element is null, indexing or ToString throws. The
                // catch logs that exception and null is returned.
                for (int i = 0; i < absoluteUnitName.VectorValue.Count; i++)
                {
                    DeviceOptionUnit option = new DeviceOptionUnit()
                    {
                        Name = unitName.VectorValue[i].ToString(),
                        Category = absoluteUnitName.VectorValue[i].ToString()
                    };

                    result.Add(option);
                }

                return result;
            }
        }
        catch (Exception e)
        {
            _logger.Value.LogError("ExtractProperties. Get subunits throws exception. Ip - {0}, message - {1}", ip, e.Message);
        }
        
        _logger.Value.LogDebug("Finished extract subunits. Ip={0}", ip);


        return null;
    }
}
