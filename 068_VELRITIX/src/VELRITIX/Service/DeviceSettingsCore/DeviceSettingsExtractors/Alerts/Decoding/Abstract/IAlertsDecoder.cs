/*
 * Contract for turning a DeviceAlert and its MappingAlertParameters into a DecodedAlert, and for
 * reading a string total parameter from an alert.
 */
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Abstract;

/// <summary>
/// Decodes the alert sub-code.
/// </summary>
public interface IAlertsDecoder
{
    DecodedAlert DecodeAlert(DeviceAlert alert, MappingAlertParameters parameters);
    
    string GetTotalParameter(DeviceAlert alert);
}
