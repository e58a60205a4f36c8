using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Extensions;

/// <summary>
/// Capability reads of the discovery (095) and the capability extractor (068): yes/no properties,
/// read directly from the device or from results already polled.
/// </summary>
public static partial class DeviceControllerExtensions
{
    /// <summary>Card reader present; the card reader firmware (60200) and application (60201) follow it.</summary>
    private const int CardReaderPropertyId = 60199;

    // No caller fixes the ids below (placeholders, 0x7CC0-0x7CFF).
    private const int ScanExtensionActivatedPropertyId = 0x7CCD;
    private const int PdfSearchablePropertyId = 0x7CCE;
    private const int DualContainerPropertyId = 0x7CCF;

    /// <summary>The value the wireless LAN property reports when it is on.</summary>
    private const string WifiOnValue = "on";

    /// <summary>
    /// Whether a card reader is present, from results already read; false when it was not read.
    /// </summary>
    public static bool TryIsCardReaderSupported(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results, out bool? value, ILogger logger)
    {
        return controller.TryGetBoolProperty(results, CardReaderPropertyId, out value, logger);
    }

    public static bool IsScanExtensionActivated(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results)
    {
        return ToBoolValue(GetSuccessResult(results, ScanExtensionActivatedPropertyId), DefaultTrueValue) == true;
    }

    public static bool IsPdfSearchable(this IDeviceController controller, ConcurrentDictionary<int, RequestResult> results)
    {
        return ToBoolValue(GetSuccessResult(results, PdfSearchablePropertyId), DefaultTrueValue) == true;
    }

    public static bool IsScanExtensionActivated(this IDeviceController controller)
    {
        return controller.GetBoolProperty(ScanExtensionActivatedPropertyId, DefaultTrueValue) == true;
    }

    public static bool IsPdfSearchable(this IDeviceController controller)
    {
        return controller.GetBoolProperty(PdfSearchablePropertyId, DefaultTrueValue) == true;
    }

    public static bool IsDualContainerSupported(this IDeviceController controller)
    {
        return controller.GetBoolProperty(DualContainerPropertyId, DefaultTrueValue) == true;
    }

    /// <summary>A hard disk or SSD is present (<see cref="IsHardDiskAvailable"/>).</summary>
    public static bool IsHddSsdSupported(this IDeviceController controller)
    {
        return controller.IsHardDiskAvailable();
    }

    public static bool IsOptionalHddInstalled(this IDeviceController controller)
    {
        return controller.GetBoolProperty(Operator_Fields.OP_DF_OPTIONAL_HDD_ENABLED, DefaultTrueValue) == true;
    }

    public static bool IsFaxSupported(this IDeviceController controller)
    {
        return controller.GetBoolProperty(Operator_Fields.OP_DF_FAX_ENABLED, DefaultTrueValue) == true;
    }

    /// <summary>The wireless LAN reads "on", as the capability extractor reads it.</summary>
    public static bool IsWifiConnected(this IDeviceController controller)
    {
        return controller.GetBoolProperty(Operator_Fields.OP_DF_WIFI_ENABLED, WifiOnValue) == true;
    }
}
