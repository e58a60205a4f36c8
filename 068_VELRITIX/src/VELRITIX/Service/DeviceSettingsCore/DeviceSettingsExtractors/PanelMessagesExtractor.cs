/*
 * Reads a device's panel messages as strings. PropertiesToExtract names the single property 5750,
 * and ExtractProperties converts that property's vector from the result set into a List<string>.
 * When no vector comes back, the result is an empty list rather than null.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;

/// <summary>
/// DeviceSettingsExtractor
/// Extract device info
/// </summary>
public class PanelMessagesExtractor : ParallelPropertiesExtractor<List<string>>
{
    private readonly Lazy<ILogger<PanelMessagesExtractor>> _logger = IoC.Instance().GetLazy<ILogger<PanelMessagesExtractor>>();

    private static readonly HashSet<int> _logType = new HashSet<int>()
    {
        5750,
    };
    
    public override HashSet<int> PropertiesToExtract => _logType;

    public PanelMessagesExtractor(IDeviceController controller, string ipAddress)
        : base(controller, ipAddress) { }

    public override List<string> ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
    {
        _logger.Value.LogDebug("Start extract panel message. Ip - {0}", ip);

        List<string> messages = new List<string>();

        // GetVectorValue receives the result set, the key 5750 and the logger. A null return skips
        // the loop and leaves messages empty.
        ArrayList log = controller.GetVectorValue(hashResult, 5750, _logger.Value);
        if (log != null)
        {
            foreach (var message in log)
            {
                // The 'as' cast turns a non-string element into a null entry instead of throwing.
                // The list keeps the order of the vector.
                messages.Add(message as string);
            }   
        }
        _logger.Value.LogDebug("Finished extract panel message. Ip - {0}", ip);

        return messages;
    }
}
