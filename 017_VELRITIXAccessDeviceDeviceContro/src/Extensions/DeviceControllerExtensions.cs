using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.AccessDevice.DeviceController.Extensions;

/// <summary>
/// Typed reads of device properties through IDeviceController.GetProperty. A read counts only when
/// the controller returns a RequestResult without error; anything else gives null (or false from
/// the Try methods).
/// </summary>
public static partial class DeviceControllerExtensions
{
    /// <summary>The value a yes/no property reports when it is on.</summary>
    private const string DefaultTrueValue = "yes";

    /// <summary>Vector property whose first entry names the device generation.</summary>
    private const int DeviceGenerationPropertyId = 2105152;

    /// <summary>SSL on/off.</summary>
    private const int SslPropertyId = 10200;

    /// <summary>Enhanced WSD over SSL on/off.</summary>
    private const int EnhancedWsdOverSslPropertyId = 10234;

    private const string OnValue = "ON";

    #region Single reads

    /// <summary>
    /// Reads one property; returns the RequestResult only when it carries no error.
    /// </summary>
    private static RequestResult GetSuccessResult(this IDeviceController controller, int propertyId)
    {
        return ToSuccess(controller.GetProperty(propertyId) as RequestResult);
    }

    private static RequestResult GetSuccessResult(ConcurrentDictionary<int, RequestResult> results, int propertyId)
    {
        if (results == null || !results.TryGetValue(propertyId, out var result))
        {
            return null;
        }

        return ToSuccess(result);
    }

    private static RequestResult ToSuccess(RequestResult result)
    {
        return result != null && result.IsSuccess() && result is not ErrorResult ? result : null;
    }

    /// <summary>
    /// The text of a result; a list (such as the supported values of a property, which the callers
    /// search for "Yes") reads as its entries joined by commas.
    /// </summary>
    private static string ToStringValue(RequestResult result)
    {
        if (result?.VectorValue != null)
        {
            return string.Join(",", result.VectorValue.Cast<object>());
        }

        return result == null ? null : RequestResultHelper.GetString(result);
    }

    private static int? ToIntegerValue(RequestResult result)
    {
        if (result == null)
        {
            return null;
        }

        if (result.Type == RequestResult.VALUE_INTEGER)
        {
            return result.IntegerValue;
        }

        // Numbers that the device reports as text (octet strings) are read as integers too.
        return int.TryParse(result.StringValue?.Trim(), out var value) ? value : null;
    }

    private static bool? ToBoolValue(RequestResult result, string trueValue)
    {
        var text = ToStringValue(result);
        if (text == null)
        {
            return null;
        }

        return string.Equals(text.Trim(), trueValue, StringComparison.OrdinalIgnoreCase);
    }

    public static string GetStringProperty(this IDeviceController controller, int propertyId)
    {
        return ToStringValue(controller.GetSuccessResult(propertyId));
    }

    public static string GetStringProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, int propertyId)
    {
        return ToStringValue(GetSuccessResult(results, propertyId));
    }

    /// <summary>
    /// The string of a result the caller already read; null when it failed.
    /// </summary>
    public static string GetStringProperty(this IDeviceController controller, RequestResult result)
    {
        return ToStringValue(ToSuccess(result));
    }

    public static int? GetIntegerProperty(this IDeviceController controller, int propertyId)
    {
        return ToIntegerValue(controller.GetSuccessResult(propertyId));
    }

    public static int? GetIntegerProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, int propertyId)
    {
        return ToIntegerValue(GetSuccessResult(results, propertyId));
    }

    /// <summary>
    /// True when the property reads as <paramref name="trueValue"/> (case ignored), false for any
    /// other text, null when it could not be read.
    /// </summary>
    public static bool? GetBoolProperty(this IDeviceController controller, int propertyId, string trueValue)
    {
        return ToBoolValue(controller.GetSuccessResult(propertyId), trueValue);
    }

    public static bool? GetBoolProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, int propertyId, string trueValue)
    {
        return ToBoolValue(GetSuccessResult(results, propertyId), trueValue);
    }

    public static ArrayList GetVectorValue(this IDeviceController controller, int propertyId, ILogger logger)
    {
        var result = controller.GetProperty(propertyId) as RequestResult;
        if (ToSuccess(result) == null)
        {
            logger?.LogDebug($"GetVectorValue({propertyId}): no value read: {DeviceController.GetErrorString(result)}");
            return null;
        }

        return result.VectorValue;
    }

    public static ArrayList GetVectorValue(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, int propertyId, ILogger logger)
    {
        var result = GetSuccessResult(results, propertyId);
        if (result == null)
        {
            logger?.LogDebug($"GetVectorValue({propertyId}): no value read");
            return null;
        }

        return result.VectorValue;
    }

    /// <summary>
    /// Reads the integer at <paramref name="index"/> of a vector property. False when the property
    /// or the entry is missing or the entry is no integer.
    /// </summary>
    public static bool GetIntegerFromVector(this IDeviceController controller, int propertyId, int index, out int value)
    {
        value = 0;
        var vector = controller.GetSuccessResult(propertyId)?.VectorValue;
        if (vector == null || index < 0 || index >= vector.Count || vector[index] == null)
        {
            return false;
        }

        return int.TryParse(vector[index].ToString()?.Trim(), out value);
    }

    #endregion

    #region Try reads

    public static bool TryGetStringProperty(this IDeviceController controller, int propertyId, out string value, ILogger logger)
    {
        value = ToStringValue(controller.GetSuccessResult(propertyId));
        LogNotRead(logger, nameof(TryGetStringProperty), propertyId, value != null);
        return value != null;
    }

    public static bool TryGetStringProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, int propertyId, out string value, ILogger logger)
    {
        value = ToStringValue(GetSuccessResult(results, propertyId));
        LogNotRead(logger, nameof(TryGetStringProperty), propertyId, value != null);
        return value != null;
    }

    public static bool TryGetBoolProperty(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, int propertyId, out bool? value, ILogger logger, string trueValue = DefaultTrueValue)
    {
        value = ToBoolValue(GetSuccessResult(results, propertyId), trueValue);
        LogNotRead(logger, nameof(TryGetBoolProperty), propertyId, value.HasValue);
        return value.HasValue;
    }

    public static bool TryGetVectorValue(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, int propertyId, out ArrayList value, ILogger logger)
    {
        value = GetSuccessResult(results, propertyId)?.VectorValue;
        LogNotRead(logger, nameof(TryGetVectorValue), propertyId, value != null);
        return value != null;
    }

    private static void LogNotRead(ILogger logger, string method, int propertyId, bool read)
    {
        if (!read)
        {
            logger?.LogDebug($"{method}({propertyId}): no value read");
        }
    }

    #endregion

    #region Safe reads (a failing device call is logged and gives no value)

    public static int? GetIntegerPropertySafe(this IDeviceController controller, int propertyId, ILogger logger)
    {
        return Safe(() => controller.GetIntegerProperty(propertyId), nameof(GetIntegerPropertySafe), propertyId, logger);
    }

    public static string GetStringPropertySafe(this IDeviceController controller, int propertyId, ILogger logger)
    {
        return Safe(() => controller.GetStringProperty(propertyId), nameof(GetStringPropertySafe), propertyId, logger);
    }

    public static ArrayList GetVectorValueSafe(this IDeviceController controller, int propertyId, ILogger logger)
    {
        return Safe(() => controller.GetVectorValue(propertyId, logger), nameof(GetVectorValueSafe), propertyId, logger);
    }

    public static bool TryGetIntegerPropertySafe(this IDeviceController controller, int propertyId, out int? value, ILogger logger)
    {
        value = controller.GetIntegerPropertySafe(propertyId, logger);
        return value.HasValue;
    }

    private static T Safe<T>(Func<T> read, string method, int propertyId, ILogger logger)
    {
        try
        {
            return read();
        }
        catch (Exception e)
        {
            logger?.LogError(e, $"{method}({propertyId}): exception caught");
            return default;
        }
    }

    #endregion

    #region Async reads

    public static Task<string> GetStringPropertyAsync(this IDeviceController controller, int propertyId)
    {
        return Task.Run(() => controller.GetStringProperty(propertyId));
    }

    public static Task<int?> GetIntegerPropertyAsync(this IDeviceController controller, int propertyId)
    {
        return Task.Run(() => controller.GetIntegerProperty(propertyId));
    }

    public static Task<bool?> GetBoolPropertyAsync(this IDeviceController controller, int propertyId, string trueValue)
    {
        return Task.Run(() => controller.GetBoolProperty(propertyId, trueValue));
    }

    public static Task<DeviceStatus> GetDeviceStatusAsync(this IDeviceController controller)
    {
        return Task.Run(() => controller.GetDeviceStatus());
    }

    #endregion

    #region Many reads

    /// <summary>
    /// Reads every id of <paramref name="propertiesKey"/> and returns the results by id (null where
    /// the read failed with an unexpected exception). With a <paramref name="bulkSize"/> the ids are
    /// read in groups of that size side by side; without it one after the other. A
    /// DeviceControllerException (timeout, authentication, connection) ends the call.
    /// </summary>
    public static ConcurrentDictionary<int, RequestResult> GetProperties(this IDeviceController controller,
        ISet<int> propertiesKey, ILogger logger, int? bulkSize = null, bool? pollingJobOperation = null)
    {
        var results = new ConcurrentDictionary<int, RequestResult>();
        if (propertiesKey == null || propertiesKey.Count == 0)
        {
            return results;
        }

        var ids = propertiesKey.ToList();
        var groupSize = bulkSize.HasValue && bulkSize.Value > 0 ? bulkSize.Value : ids.Count;
        var groups = ids.Chunk(groupSize).ToList();
        logger?.LogDebug($"GetProperties(): {ids.Count} properties in {groups.Count} group(s), polling job: {pollingJobOperation}");

        try
        {
            Parallel.ForEach(groups, group =>
            {
                foreach (var id in group)
                {
                    try
                    {
                        results[id] = controller.GetProperty(id) as RequestResult;
                    }
                    catch (DeviceControllerException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        logger?.LogError(e, $"GetProperties(): reading property {id} failed");
                        results[id] = null;
                    }
                }
            });
        }
        catch (AggregateException e) when (e.InnerException != null)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }

        return results;
    }

    public static ConcurrentDictionary<int, RequestResult> GetProperties(this IDeviceController controller,
        IEnumerable<int> ids, ILogger logger, int? bulkSize = null)
    {
        return controller.GetProperties(ids == null ? null : new HashSet<int>(ids), logger, bulkSize, null);
    }

    #endregion

    #region Device state

    /// <summary>
    /// False when the device status cannot be read or is NotConnected.
    /// </summary>
    public static bool IsDeviceConnected(this IDeviceController controller, ILogger logger)
    {
        try
        {
            var status = controller.GetDeviceStatus();
            logger?.LogDebug($"IsDeviceConnected(): ip=<{controller.IpAddress}>, status {status}");
            return status != DeviceStatus.NotConnected;
        }
        catch (Exception e)
        {
            logger?.LogError(e, $"IsDeviceConnected(): ip=<{controller.IpAddress}>, status could not be read");
            return false;
        }
    }

    /// <summary>
    /// True when the device status is Printing; false otherwise and when it cannot be read.
    /// </summary>
    public static bool IsDevicePrinting(this IDeviceController controller, ILogger logger)
    {
        try
        {
            return controller.GetDeviceStatus() == DeviceStatus.Printing;
        }
        catch (Exception e)
        {
            logger?.LogError(e, $"IsDevicePrinting(): ip=<{controller.IpAddress}>, status could not be read");
            return false;
        }
    }

    /// <summary>
    /// The MPS status of controllers that report one; null for the others.
    /// </summary>
    public static MpsDeviceStatus? GetMpsDeviceStatus(this IDeviceController controller)
    {
        return (controller as IMpsDeviceController)?.GetMpsDeviceStatus();
    }

    /// <summary>
    /// The generation named by the first entry of the device's generation vector; Unknown when
    /// it cannot be read or is no known generation.
    /// </summary>
    public static DeviceGeneration GetDeviceGeneration(this IDeviceController controller, string modelName, ILogger logger)
    {
        try
        {
            var vector = controller?.GetSuccessResult(DeviceGenerationPropertyId)?.VectorValue;
            if (vector != null && vector.Count > 0 && vector[0] != null
                && Enum.TryParse(vector[0].ToString(), out DeviceGeneration generation))
            {
                return generation;
            }

            logger?.LogDebug($"GetDeviceGeneration(): model {modelName}: no generation read");
        }
        catch (Exception e)
        {
            logger?.LogError(e, $"GetDeviceGeneration(): model {modelName}: exception caught");
        }

        return DeviceGeneration.Unknown;
    }

    #endregion

    #region Storage and secured protocol

    /// <summary>An SD card with a capacity is present.</summary>
    public static bool IsSdCardAvailable(this IDeviceController controller)
    {
        return controller.GetIntegerProperty(GatewayDeviceProperty.MEMORY_SDCARD_TOTAL_SIZE) > 0;
    }

    /// <summary>A hard disk (or SSD) with a capacity is present.</summary>
    public static bool IsHardDiskAvailable(this IDeviceController controller)
    {
        return controller.GetIntegerProperty(GatewayDeviceProperty.MEMORY_HDD_TOTAL_SIZE) > 0
            || controller.GetIntegerProperty(GatewayDeviceProperty.MEMORY_SSD_TOTAL_SIZE) > 0;
    }

    /// <summary>
    /// SSL and enhanced WSD over SSL must both read ON (case ignored); the second is read only when
    /// the first is on.
    /// </summary>
    public static bool IsSecuredProtocolEnabled(this IDeviceController controller)
    {
        return IsOn(controller.GetSuccessResult(SslPropertyId))
            && IsOn(controller.GetSuccessResult(EnhancedWsdOverSslPropertyId));
    }

    /// <summary>
    /// The same rule from results already read; false when the device supports neither.
    /// </summary>
    public static bool IsSecuredProtocolEnabled(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, SupportDeviceSSL supported)
    {
        return supported != null && supported.IsSslSupported()
            && IsOn(GetSuccessResult(results, SslPropertyId))
            && IsOn(GetSuccessResult(results, EnhancedWsdOverSslPropertyId));
    }

    /// <summary>
    /// A protocol counts as supported when its on/off property was read without error.
    /// </summary>
    public static SupportDeviceSSL IsSecuredProtocolSupported(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results)
    {
        return new SupportDeviceSSL(
            ToStringValue(GetSuccessResult(results, SslPropertyId)) != null,
            ToStringValue(GetSuccessResult(results, EnhancedWsdOverSslPropertyId)) != null);
    }

    private static bool IsOn(RequestResult result)
    {
        return string.Equals(ToStringValue(result)?.Trim(), OnValue, StringComparison.OrdinalIgnoreCase);
    }

    #endregion
}
