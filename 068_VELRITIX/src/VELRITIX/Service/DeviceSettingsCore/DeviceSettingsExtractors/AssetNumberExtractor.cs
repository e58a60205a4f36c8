/*
 * Reads and writes a device's asset number string through a device controller, for the device at a
 * given IP address. The single property id it declares is the one it later reads from the results
 * dictionary passed to ExtractProperties. That dictionary is keyed by property id. SetProperty
 * skips that dictionary and sends the value to the controller directly, then reports a bool
 * instead of a status.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;

public class AssetNumberExtractor : ParallelPropertiesExtractor<string>, IDevicePropertiesSetter<string>
{
    private readonly Lazy<ILogger<AssetNumberExtractor>> _logger = IoC.Instance().GetLazy<ILogger<AssetNumberExtractor>>();

    /// <summary>
    /// Holds only the asset number id; PropertiesToExtract returns this same static instance, so
    /// every extractor instance shares one set.
    /// </summary>
    private static readonly HashSet<int> Properties = new HashSet<int>
    {
        DeviceProperty.DEV_ASSETNUMBER
    };

    public override HashSet<int> PropertiesToExtract => Properties;

    public AssetNumberExtractor(IDeviceController controller, string ipAddress) : base(controller, ipAddress)
    {
    }

    public override string ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
    {
        _logger.Value.LogDebug("Start get device AssetNumber. Ip - {0}", ip);

        var assetNumber = controller.GetStringProperty(hashResult, DeviceProperty.DEV_ASSETNUMBER);

        _logger.Value.LogDebug("Finished get device AssetNumber. Ip - {0}", ip);

        return assetNumber;
    }

    public bool SetProperty(string assetNumber)
    {
        _logger.Value.LogDebug("Start set device AssetNumber. Ip - {0}, assetNumber - {1}", ip, assetNumber);

        // A null asset number is sent to the device as an empty string rather than passed to the
        // controller as null.
        if (assetNumber == null)
        {
            assetNumber = string.Empty;
        }

        // The `as` cast gives null both when the controller returns null and when it returns some
        // other type; either case ends in false below.
        var result = controller.SetProperty(DeviceProperty.DEV_ASSETNUMBER, assetNumber) as RequestResult;

        if (result == null)
        {
            _logger.Value.LogDebug("SetProperty RequestResult for setting DeviceProperty.DEV_ASSETNUMBER is null");

            return false;
        }

        _logger.Value.LogDebug("Finished set device AssetNumber. Ip - {0}, assetNumber - {1}", ip, assetNumber);

        // True only when the controller result carries no error; the finishing log line above runs
        // whether or not it did.
        return !result.isError();
    }
}
