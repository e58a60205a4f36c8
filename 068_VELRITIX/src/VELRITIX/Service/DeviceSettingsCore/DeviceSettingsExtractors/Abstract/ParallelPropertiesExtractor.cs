/*
 * Reads the property keys named by PropertiesToExtract from one device through its controller. It
 * then hands the returned per-key RequestResult dictionary to the abstract ExtractProperties
 * overload, which builds the T. The async variant runs that same synchronous path on the thread
 * pool through Task.Run. The logger is resolved from the IoC container only on first use.
 */
using System.Collections.Concurrent;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;

public abstract class ParallelPropertiesExtractor<T>: DevicePropertiesToExtract, IDevicePropertiesExtractor<T>
{
    protected readonly IDeviceController controller;
    protected readonly string ip;
    
    private readonly Lazy<ILogger<ParallelPropertiesExtractor<T>>> _logger =
        IoC.Instance().GetLazy<ILogger<ParallelPropertiesExtractor<T>>>();

    private ILogger<ParallelPropertiesExtractor<T>> Logger => _logger.Value;

    protected ParallelPropertiesExtractor(IDeviceController controller, string ip)
    {
        this.controller = controller;
        this.ip = ip;
    }
    
    public T ExtractProperties(bool? pollingJobOperation = null)
    {
        // With the inherited base PropertiesToExtract, the key set passed here is null, so
        // subclasses override it to name the keys they want.
        ConcurrentDictionary<int, RequestResult> result =
            controller.GetProperties(propertiesKey: PropertiesToExtract, logger: Logger, pollingJobOperation: pollingJobOperation);

        return ExtractProperties(result);
    }

    /// <summary>
    /// <see cref="ExtractProperties(bool?)"/> run off the calling thread.
    /// </summary>
    public Task<T> ExtractPropertiesAsync(bool? allowPolling = null)
    {
        return Task.Run(() => ExtractProperties(allowPolling));
    }
    
    /// <summary>
    /// This is the one step subclasses must supply: turning the raw per-key results into T.
    /// </summary>
    public abstract T ExtractProperties(ConcurrentDictionary<int, RequestResult> result);
}
